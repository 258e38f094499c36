/*
 * Edits one activity-change record of an item. DoDatabindings fills two combo boxes with activity
 * labels, sets the earliest allowed validity date and binds date, author and justification to the
 * table. UpdateVetyCisZmenAktivit writes the edits back to the first history row and then to the
 * item itself. DoDatabindings must run first, because it sets aktivitaIndex, which both methods
 * use to convert between combo positions and stored activity codes. Changes to the date, target
 * activity or justification, and a worker chosen in the dialog, raise OnEnableButtons with whether
 * all required values are filled.
 */
using System;
using System.Windows.Forms;

using System.Data;

namespace AspeClient.modulCiselniky.ucCis
{
    public partial class ucCisZmenAktivit : ucCisBase
    {
        #region Variables
      
        /// <summary>
        /// Combo position of the current activity, which is the stored code plus one (code -1 is
        /// position 0, the unclassified entry). While it is -1, no entry is left out of the target
        /// combo.
        /// </summary>
        int aktivitaIndex = -1;
        /// <summary>
        /// Activity count from the caller. DBNull.Value limits both combos to the unclassified
        /// entry.
        /// </summary>
        private object pocet_pol = null;
        private int kod_pol = -1;
        #endregion

        #region Contructors

        /// <summary>
        /// The source activity combo and the change date picker are disabled here and EnableAll
        /// never re-enables them, so they stay read-only.
        /// </summary>
        public ucCisZmenAktivit(int k_polozky, object pocet_polozek)
        {
            InitializeComponent();
            pocet_pol = pocet_polozek;
            kod_pol = k_polozky;

            dtpZmena.Enabled = aspEdbComboAktivita.Enabled = false;
        }
        #endregion

        #region Methods
        public override void DoDatabindings(DataTable dt)
        {
            // Only the last row's typ_zmena_z remains in aktivitaIndex.
            foreach (DataRow r in dt.Rows)
            {
                aktivitaIndex = (int)r["typ_zmena_z"] + 1;
                
            }

            aspEdbComboAktivita.Items.Clear();
            aspEdbComboAktivitaZmena.Items.Clear();

            if (pocet_pol != DBNull.Value)
            {
                // The loop adds pocet_pol + 2 entries, and indexes above 6 match no case. Example:
                // pocet_pol 3 gives i = 0..4, which is the unclassified entry plus activities 1 to
                // 4.
                for (int i = 0; i <= (int)pocet_pol + 1; i++)
                {
                    switch (i)
                    {
                        case 0:
                            aspEdbComboAktivita.Items.Add(StringResource.GetString("strAktivitaNezarazeno"));
                            // The target combo leaves out the current activity, so every later
                            // entry sits one position lower than in the source combo.
                            if (i != aktivitaIndex)
                            {
                                aspEdbComboAktivitaZmena.Items.Add(StringResource.GetString("strAktivitaNezarazeno"));
                            }
                            break;
                        case 1:
                            aspEdbComboAktivita.Items.Add(StringResource.GetString("strAktivita1"));
                            if (i != aktivitaIndex)
                            {
                                aspEdbComboAktivitaZmena.Items.Add(StringResource.GetString("strAktivita1"));
                            }
                            break;
                        case 2:
                            aspEdbComboAktivita.Items.Add(StringResource.GetString("strAktivita2"));
                            if (i != aktivitaIndex)
                            {
                                aspEdbComboAktivitaZmena.Items.Add(StringResource.GetString("strAktivita2"));
                            }
                            break;
                        case 3:
                            aspEdbComboAktivita.Items.Add(StringResource.GetString("strAktivita3"));
                            if (i != aktivitaIndex)
                            {
                                aspEdbComboAktivitaZmena.Items.Add(StringResource.GetString("strAktivita3"));
                            }
                            break;
                        case 4:
                            aspEdbComboAktivita.Items.Add(StringResource.GetString("strAktivita4"));
                            if (i != aktivitaIndex)
                            {
                                aspEdbComboAktivitaZmena.Items.Add(StringResource.GetString("strAktivita4"));
                            }
                            break;
                        case 5:
                            aspEdbComboAktivita.Items.Add(StringResource.GetString("strAktivita5"));
                            if (i != aktivitaIndex)
                            {
                                aspEdbComboAktivitaZmena.Items.Add(StringResource.GetString("strAktivita5"));
                            }
                            break;
                        case 6:
                            aspEdbComboAktivita.Items.Add(StringResource.GetString("strAktivita6"));
                            if (i != aktivitaIndex)
                            {
                                aspEdbComboAktivitaZmena.Items.Add(StringResource.GetString("strAktivita6"));
                            }
                            break;
                    }
                }
            }
            else
            {
                aspEdbComboAktivita.Items.Add(StringResource.GetString("strAktivitaNezarazeno"));
                aspEdbComboAktivitaZmena.Items.Add(StringResource.GetString("strAktivitaNezarazeno"));
            }

            // Na poslední záznam veta
            DateTime nejvetsi = DateTime.MinValue;
            // For each row the combos are set from its codes, so the last row wins. Example:
            // typ_zmena_z 1 gives aktivitaIndex 2. typ_zmena_na 3 selects position 3 because
            // position 2 was skipped, while typ_zmena_na 0 selects position 1.
            foreach (DataRow r in dt.Rows)
            {
                aspEdbComboAktivita.SelectedIndex = (int)r["typ_zmena_z"] + 1;

                if (aktivitaIndex <= ((int)r["typ_zmena_na"] + 1))
                {
                    aspEdbComboAktivitaZmena.SelectedIndex = (int)r["typ_zmena_na"];
                }
                else
                {
                    aspEdbComboAktivitaZmena.SelectedIndex = (int)r["typ_zmena_na"] + 1;
                }
                
                // Takes the latest validity date of an activity change for this item and row, or
                // DateTime.MinValue when there is none.
                nejvetsi = modulCiselnik.VratNejvyssiDatumPlatnostiZmenyAktivityPol(kod_pol, (int)r["kod"]);
            }

            // podle poslední změny aktivity (nastavení minimální hodnoty pro nastavení časového okna)
            if (nejvetsi != DateTime.MinValue && nejvetsi < (DateTime)dt.Rows[0]["datum_platnost_od"])
            {
                // An earlier change exists that predates this record, so the new date may start
                // the day after it. Rows[0] requires dt to have at least one row.
                dateTimePickerDatumVypracovani.MinDate = nejvetsi.AddDays(1);
            }
            else
            {
                // Without an earlier change, the date cannot move before the stored validity date.
                dateTimePickerDatumVypracovani.MinDate = (DateTime)dt.Rows[0]["datum_platnost_od"];
            }

          
            BindThis(this.dateTimePickerDatumVypracovani, "Value", dt, "datum_platnost_od");
            BindThis(this.dtpZmena, "Value", dt, "datum_zmeny");
            BindThis(this.ucAutoLookUp_Vypracoval.likeTextBox, "Text", dt, "vypracoval");
            BindThis(this.dropDownPopis, "Text", dt, "zduvodneni");

            base.DoDatabindings(dt);
        }

        /// <summary>
        /// Only the editable fields are toggled. The source combo and change date are left as they
        /// are.
        /// </summary>
        public void EnableAll(bool enabled)
        {
            if (enabled)
            {
                this.dateTimePickerDatumVypracovani.Enabled = aspEdbComboAktivitaZmena.Enabled = this.dropDownPopis.Enabled = this.ucAutoLookUp_Vypracoval.Enabled = true;
            }
            else
            {
                this.dateTimePickerDatumVypracovani.Enabled = aspEdbComboAktivitaZmena.Enabled = this.dropDownPopis.Enabled = this.ucAutoLookUp_Vypracoval.Enabled = false;
            }
        }
        #endregion
      
        #region Events
        private void ucAutoLookUp_Vypracoval_OnThreeDotButtonClick(object sender)
        {
            // A name is filled in only when the worker dialog closes with OK, and the required
            // fields are then checked again.
            using (frmCisPracovnici f = new frmCisPracovnici())
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    this.ucAutoLookUp_Vypracoval.likeTextBox.Text = (SestavJmeno(f)); ;
                    EnabledZmenaAktivity();
                }

            }
        }

        /// <summary>
        /// Joins titles and names with single spaces after trimming the trailing spaces of each
        /// part, then trims the result. Example: empty titles with names "A" and "B" give " A B  ",
        /// which becomes "A B".
        /// </summary>
        private string SestavJmeno(frmCisPracovnici f)
        {
            return (f.pgsCisPrac1.Veta["titul_pred"].ToString().TrimEnd() + ' ' + f.pgsCisPrac1.Veta["jmeno"].ToString().TrimEnd()
            + ' ' + f.pgsCisPrac1.Veta["prijmeni"].ToString().TrimEnd() + ' ' + f.pgsCisPrac1.Veta["titul_za"].ToString().TrimEnd()).Trim();
        }

        /// <summary>
        /// Reverses the combo mapping from DoDatabindings. Example: with aktivitaIndex 2, position
        /// 3 stores code 3 and position 1 stores code 0. Only the first row of
        /// r_polozky_historie_cef is changed.
        /// </summary>
        public void UpdateVetyCisZmenAktivit()
        {
            int zmenaAktivity = -1;

            object datum = this.dateTimePickerDatumVypracovani.Value;
            string vypracoval = this.ucAutoLookUp_Vypracoval.likeTextBox.Text;
            string popis = this.dropDownPopis.Text;

            if (aktivitaIndex <= aspEdbComboAktivitaZmena.SelectedIndex)
            {
                zmenaAktivity = aspEdbComboAktivitaZmena.SelectedIndex;
            }
            else
            {
                zmenaAktivity = aspEdbComboAktivitaZmena.SelectedIndex - 1;
            }


            m_VetaDS.Tables["r_polozky_historie_cef"].Rows[0]["typ_zmena_na"] = zmenaAktivity;
            m_VetaDS.Tables["r_polozky_historie_cef"].Rows[0]["datum_platnost_od"] = datum;
            m_VetaDS.Tables["r_polozky_historie_cef"].Rows[0]["vypracoval"] = vypracoval;
            m_VetaDS.Tables["r_polozky_historie_cef"].Rows[0]["zduvodneni"] = popis;

            base.UpdateVety();

            // The item's activity is updated only after base.UpdateVety has saved the history row.
            modulCiselnik.aktualizujPolAktivita(kod_pol, zmenaAktivity);
        }

        private void dateTimePickerDatumVypracovani_ValueChanged(object sender, EventArgs e)
        {
            EnabledZmenaAktivity();
        }

        private void aspEdbComboAktivitaZmena_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnabledZmenaAktivity();
        }

        private void dropDownPopis_TextChanged(object sender, EventArgs e)
        {
            EnabledZmenaAktivity();
        }

        /// <summary>
        /// All four values must be set for the buttons to be enabled. If nothing subscribes to
        /// OnEnableButtons, nothing happens.
        /// </summary>
        private void EnabledZmenaAktivity()
        {
            if (dateTimePickerDatumVypracovani.Value != null
                && ucAutoLookUp_Vypracoval.likeTextBox.Text != ""
                && aspEdbComboAktivitaZmena.SelectedIndex != -1
                && dropDownPopis.Text != "")
            {
                if (OnEnableButtons != null)
                {
                    OnEnableButtons(this, true);
                }
            }
            else
            {
                if (OnEnableButtons != null)
                {
                    OnEnableButtons(this, false);
                }
            }
        }
        #endregion
       

        #region Callbacks
        /// <summary>
        /// Signature for the enable-buttons callback: the sending control and whether saving is
        /// allowed.
        /// </summary>
        public delegate void enableButtons(object zdroj, bool enabled);
        public event enableButtons OnEnableButtons;
        #endregion        
    }
}
