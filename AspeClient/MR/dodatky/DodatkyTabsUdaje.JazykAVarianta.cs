/*
 * Shows or hides the language panels based on whether the parent contract of the current variant
 * has an alternative language enabled, and maps that contract's language to a short label. It also
 * exposes the amendment key and keeps the shared current variant in step with the variant passed
 * in. initAltJazyk reads the shared variant, which nastavAktualniVariantu sets.
 */
namespace AspeClient.MR.dodatky
{
    public partial class DodatkyTabsUdaje : AspeClient.Tools.AspeBaseControl
    {
        #region "METODY CTRL"

        private void initAltJazyk()
        {
            // Only the two needed properties are requested from the variant's parent, which is
            // cast to IZakazka.
            System.Data.DataSet setPar = (((AspeServer.Interface.IPrvek)AspeClient.Rozpocet.AktualniV.Varianta.IVar).Parent as AspeServer.Interface.IZakazka).VratVlastnosti(new string[] { "k_jazyk", "alt_jazyk" });
            // With no property row, both panels are hidden, just as when the flag is off.
            if (setPar.Tables[0].Rows.Count > 0)
            {
                object altJazyk = setPar.Tables[0].Rows[0]["alt_jazyk"];
                // A DBNull flag counts as false, so the panels are hidden.
                if ((altJazyk != System.DBNull.Value) ? (bool)altJazyk : false)
                {
                    // When k_jazyk is not an int, for example DBNull, the label falls back to CZ
                    // but the panels are still shown.
                    if ((setPar.Tables[0].Rows[0]["k_jazyk"] is int))
                    {
                        // The language key is resolved to a numeric code through the server. For
                        // example, code 3 gives "EN", and any code outside 1 to 5 gives "CZ".
                        switch ((int)AspeClient.Tools.SdileneObjekty.AspeServer.VratDetailyJazyku((int)setPar.Tables[0].Rows[0]["k_jazyk"]).Tables[0].Rows[0]["kod"])
                        {
                            case 1: this.labelJazyk.Text = "CZ"; break;
                            case 2: this.labelJazyk.Text = "SK"; break;
                            case 3: this.labelJazyk.Text = "EN"; break;
                            case 4: this.labelJazyk.Text = "GE"; break;
                            case 5: this.labelJazyk.Text = "FR"; break;
                            default: this.labelJazyk.Text = "CZ"; break;
                        }
                    }
                    else
                    {
                        this.labelJazyk.Text = "CZ";
                    }
                    this.panelJazykText.Visible = true;
                    this.panelJazyk.Visible = true;
                }
                else
                {
                    this.panelJazykText.Visible = false;
                    this.panelJazyk.Visible = false;
                }
            }
            else
            {
                this.panelJazykText.Visible = false;
                this.panelJazyk.Visible = false;
            }
        }

        #endregion

        #region Proprties

        /// <summary>
        /// Plain wrapper over kodDodatek with no validation.
        /// </summary>
        public int KodDodatku
        {
            get { return kodDodatek; }
            set
            {
                this.kodDodatek = value;
            }
        }

        #endregion

        #region "REALIZACE"

        #region EV_CHANGE_VARIANTA,EV_CHANGE_VARIANTAPOCET

        /// <summary>
        /// Nastaveni aktualni klientske varianty
        /// </summary>
        [AspeSdilene.ModifyAttribute("XY", "13.10.2004", AspeSdilene.TypUpravy.Zmena,
             Popis = "Prepsano: udaje dodatku zesednou misto toho aby se zalozil novy v pripade, ze seznam neobsahuje zadny")]
        [AspeSdilene.ModifyAttribute("XY", "15.10.2004", AspeSdilene.TypUpravy.Zmena,
             Popis = "Oprava: cisteni komponent pri prazdnem datasetu")]
        public void nastavAktualniVariantu(AspeServer.Interface.IVarianta variant)
        {


            // The shared variant is created on the first call and again whenever a different
            // variant is passed; this control's own field is always updated.
            if (AspeClient.Rozpocet.AktualniV.Varianta == null || !object.ReferenceEquals(AspeClient.Rozpocet.AktualniV.Varianta.IVar, variant))
            {
                // Replacing the shared instance changes what other code reading AktualniV.Varianta
                // sees, including initAltJazyk.
                AspeClient.Rozpocet.AktualniV.Varianta = new AspeClient.Rozpocet.AktualniV(variant);
            }

            aktualniVAr = variant;
        }

        #endregion

        #endregion

    }

}
