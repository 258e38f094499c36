/*
 * Keeps the start (zahajeni) and finish (dokonceni) date pickers inside the parent element's date
 * range and in order with each other, and sets how the money text boxes are formatted. The Enter
 * handler and the double-click path both read the parent's zahajeni and dokonceni through
 * Parent_IPrvekHGM. They treat DBNull as an open bound (DateTime.MinValue or MaxValue), then
 * narrow a picker's MinDate or MaxDate to the other picker's value when that is tighter. Enter can
 * also ask whether to correct an out-of-range value and records the answer in
 * dateZahajeniEnableValidate or dateDokoncenEnableValidate. Validating refills an emptied picker,
 * and Zaokrouhlovani applies the contract's decimal count to eleven text boxes.
 */
using System;
using System.Windows.Forms;

using AspeSdilene;
using AspeClient.modulAspe.UzitecneTridy.Subdodavky;

using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.C1Ex;


namespace AspeClient.Rozpocet.ucUdaje
{
    /// <summary>
    /// contrl pro zobrazeni/editaci udaju vybraneho Objektu nebo aktivni Varianty
    /// </summary>
	public partial class ucObjektUdaje : ucUdajeBase, IUdajeHlavni
    {
        #region Deklarace promennych
        public delegate void ClickUloz(object sender, EventArgs e);

        #endregion Deklarace promennych

        #region sub dateTimePickerZahajeniDokonceni_MaxDateExceeded
        /// <summary>
        /// udalost vyvolana prekrocenim MaxDate datumoveho pole
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">parametry akce</param>
        private void dateTimePickerZahajeniDokonceni_MaxDateExceeded(object sender, AspeDateTimePickerHandledEventArgs e)
        {
            // Only AspeDateTimePicker senders are handled. For any other sender, Handled stays
            // false and the exceeded date is left to the control itself.
            AspeDateTimePicker aspeDateTimePicker = sender as AspeDateTimePicker;
            if (aspeDateTimePicker == null)
            {
                e.Handled = false;
                return;
            }

            // A date set by double-click does not widen MaxDate. Instead, the limits are worked
            // out again from the parent range and the other picker.
            if (e.ValueSetByDoubleClick)
            {
                this.dateTimePickerZahajeniDokonceni_ValueSetByDoubleClick(aspeDateTimePicker);
                e.Handled = true;
                return;
            }

            // MaxDate is raised to the entered date before Value is set, so the new value no
            // longer exceeds it. For example, MaxDate 30.6. and an entry of 15.7. make both 15.7.
            aspeDateTimePicker.MaxDate = e.Value;
            aspeDateTimePicker.Value = e.Value;
            e.Handled = true;
        }
        #endregion dateTimePickerZahajeniDokonceni_MaxDateExceeded

        #region sub dateTimePickerZahajeniDokonceni_ValueSetByDoubleClick
        /// <summary>
        /// udalost vyvolana novou hodnotou datumoveho pole
        /// </summary>
        /// <param name="aspeDateTimePicker">aktualni datumove pole</param>
        private void dateTimePickerZahajeniDokonceni_ValueSetByDoubleClick(AspeDateTimePicker aspeDateTimePicker)
        {
            // Only the first row of the first returned table is read, so at least one row must
            // come back.
            System.Data.DataSet dsObj = this.Parent_IPrvekHGM.VratVlastnosti("zahajeni", "dokonceni");

            // An empty parent date means no bound: MinValue for the start and MaxValue for the
            // finish.
            DateTime otDate = dsObj.Tables[0].Rows[0]["zahajeni"] == DBNull.Value ? DateTime.MinValue : (DateTime)dsObj.Tables[0].Rows[0]["zahajeni"];
            DateTime doDate = dsObj.Tables[0].Rows[0]["dokonceni"] == DBNull.Value ? DateTime.MaxValue : (DateTime)dsObj.Tables[0].Rows[0]["dokonceni"];

            // Both outer limits are reset on every call, whichever picker was double-clicked.
            this.c1DateEditZahajeni.MinDate = otDate;
            this.c1DateEditDokonceni.MaxDate = doDate;

            if (aspeDateTimePicker == this.c1DateEditZahajeni)
            {
                if (!this.c1DateEditDokonceni.ValueIsDbNull)
                {
                    // The start's MaxDate becomes the earlier of the finish value and the parent
                    // end. For example, finish 31.7. and parent end 30.9. give 31.7. An empty
                    // finish leaves MaxDate as it was.
                    if (DateTime.Compare((DateTime)this.c1DateEditDokonceni.Value, doDate) < 0)
                        this.c1DateEditZahajeni.MaxDate = (DateTime)this.c1DateEditDokonceni.Value;
                    else
                        this.c1DateEditZahajeni.MaxDate = doDate;
                }
            }
            else if (aspeDateTimePicker == this.c1DateEditDokonceni)
            {
                if (!this.c1DateEditZahajeni.ValueIsDbNull)
                {
                    // This mirrors the start case: the finish's MinDate becomes the later of the
                    // start value and the parent start.
                    if (DateTime.Compare((DateTime)this.c1DateEditZahajeni.Value, otDate) > 0)
                        this.c1DateEditDokonceni.MinDate = (DateTime)this.c1DateEditZahajeni.Value;
                    else
                        this.c1DateEditDokonceni.MinDate = otDate;
                }
            }
        }
        #endregion dateTimePickerZahajeniDokonceni_ValueSetByDoubleClick

        #region sub dateTimePickerZahajeniDokonceni_Enter
        private void dateTimePickerZahajeniDokonceni_Enter(object sender, EventArgs e)
        {
            System.Data.DataSet dsObj = this.Parent_IPrvekHGM.VratVlastnosti("zahajeni", "dokonceni");

            DateTime otDate = dsObj.Tables[0].Rows[0]["zahajeni"] == DBNull.Value ? DateTime.MinValue : (DateTime)dsObj.Tables[0].Rows[0]["zahajeni"];
            DateTime doDate = dsObj.Tables[0].Rows[0]["dokonceni"] == DBNull.Value ? DateTime.MaxValue : (DateTime)dsObj.Tables[0].Rows[0]["dokonceni"];

            // The sender decides which picker is handled, and any other sender changes nothing.
            if (sender.Equals(c1DateEditZahajeni))
            {
                // Out of range means earlier than the parent start or later than the parent end.
                // Answering No records false and returns before any limit changes. Answering Yes
                // records true and goes on. An in-range value leaves the flag as it was.
                if (DateTime.Compare(otDate, (DateTime)this.c1DateEditZahajeni.Value) > 0 || DateTime.Compare(doDate, (DateTime)this.c1DateEditZahajeni.Value) < 0)
                {
                    if (MessageBox.Show("Datum zahájení je mimo interval.\nPřejete si změnit na validní hodnotu?", "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        dateZahajeniEnableValidate = false;
                        return;
                    }
                    dateZahajeniEnableValidate = true;
                }

                this.c1DateEditZahajeni.MinDate = otDate;
                if (!this.c1DateEditDokonceni.ValueIsDbNull)
                {
                    if (DateTime.Compare((DateTime)this.c1DateEditDokonceni.Value, doDate) < 0)
                    {
                        // A start later than the finish is first moved down to the finish, so
                        // lowering MaxDate next does not leave it above the limit. For example,
                        // start 15.8., finish 31.7. and parent end 30.9. make both the start and
                        // its MaxDate 31.7.
                        if (DateTime.Compare((DateTime)this.c1DateEditDokonceni.Value, (DateTime)this.c1DateEditZahajeni.Value) < 0)
                        {
                            c1DateEditZahajeni.Value = c1DateEditDokonceni.Value;
                        }
                        this.c1DateEditZahajeni.MaxDate = (DateTime)this.c1DateEditDokonceni.Value;
                    }
                    else
                        this.c1DateEditZahajeni.MaxDate = doDate;
                }
            }

            else if (sender.Equals(c1DateEditDokonceni))
            {
                // The finish picker gets the same range check, with the answer stored in
                // dateDokoncenEnableValidate.
                if (DateTime.Compare(otDate, (DateTime)this.c1DateEditDokonceni.Value) > 0 || DateTime.Compare(doDate, (DateTime)this.c1DateEditDokonceni.Value) < 0)
                {
                    if (MessageBox.Show("Datum dokončení je mimo interval.\nPřejete si změnit na validní hodnotu?", "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        dateDokoncenEnableValidate = false;
                        return;
                    }
                    dateDokoncenEnableValidate = true;
                }

                this.c1DateEditDokonceni.MaxDate = doDate;
                if (!this.c1DateEditZahajeni.ValueIsDbNull)
                {
                    if (DateTime.Compare((DateTime)this.c1DateEditZahajeni.Value, otDate) > 0)
                    {
                        // A finish earlier than the start is raised to the start before MinDate is
                        // lifted to it. When the start is not after the parent start, MinDate
                        // stays at the parent start.
                        if (DateTime.Compare((DateTime)this.c1DateEditZahajeni.Value, (DateTime)this.c1DateEditDokonceni.Value) > 0)
                        {
                            c1DateEditDokonceni.Value = c1DateEditZahajeni.Value;
                        }
                        this.c1DateEditDokonceni.MinDate = (DateTime)this.c1DateEditZahajeni.Value;
                    }
                    else
                        this.c1DateEditDokonceni.MinDate = otDate;
                }
            }
        }
        #endregion dateTimePickerZahajeniDokonceni_Enter

        #region sub dateTimePickerZahajeniDokonceni_Validating
        /// <summary>
        /// Neither branch sets e.Cancel, so focus may leave; the emptied picker is refilled
        /// instead.
        /// </summary>
        private void dateTimePickerZahajeniDokonceni_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (sender.Equals(c1DateEditZahajeni))
            {
                if (this.c1DateEditZahajeni.ValueIsDbNull)
                {
                    MessageBox.Show("Datum zahájení musí být vyplněné!", "Aspe", MessageBoxButtons.OK);
                    // The value is restored from the first row of VetaDT, or set to today when
                    // that row has no start date either.
                    this.c1DateEditZahajeni.Value =
                        this.VetaDT.Rows[0]["zahajeni"] == DBNull.Value ? DateTime.Today : (DateTime)this.VetaDT.Rows[0]["zahajeni"];
                    return;
                }
            }
            else if (sender.Equals(c1DateEditDokonceni))
            {
                if (this.c1DateEditDokonceni.ValueIsDbNull)
                {
                    MessageBox.Show("Datum dokončení musí být vyplněné!", "Aspe", MessageBoxButtons.OK);
                    // The finish is refilled the same way, from VetaDT or with today's date.
                    this.c1DateEditDokonceni.Value =
                        this.VetaDT.Rows[0]["dokonceni"] == DBNull.Value ? DateTime.Today : (DateTime)this.VetaDT.Rows[0]["dokonceni"];
                }
            }
            return;
        }
        #endregion dateTimePickerZahajeniDokonceni_Validating

        #region fce Zaokrouhlovani() 
        public void Zaokrouhlovani()
        {
            int pocet_des_celk;
            // The decimal count is the pocet_des_celk_oc_pr property of the contract that is the
            // parent of the active variant.
            pocet_des_celk = Convert.ToInt32(
                ((AspeServer.Interface.IZakazka)this.AktVarianta.Parent).VratVlastnost("pocet_des_celk_oc_pr"));

            // The format grows with the count: 0 gives "###########,0" and 2 gives
            // "###########,0.00". A negative count adds no decimal part.
            string des_cisla = "###########,0";
            if (pocet_des_celk > 0)
                des_cisla += ".";
            for (int y = 1; y <= pocet_des_celk; y++)
                des_cisla += "0";


            // Each box has its own CultureInfo, so the digit count has to be set on every box's
            // NumberFormat separately.
            System.Globalization.NumberFormatInfo VV_NF = this.c1TextBox_VlastVyk.CultureInfo.NumberFormat;
            System.Globalization.NumberFormatInfo SUBD_NF = this.c1TextBox_Subd.CultureInfo.NumberFormat;
            System.Globalization.NumberFormatInfo Prov_NF = this.c1TextBox_Prov.CultureInfo.NumberFormat;
            System.Globalization.NumberFormatInfo OC_NF = this.c1TextBox_OC.CultureInfo.NumberFormat;
            System.Globalization.NumberFormatInfo NC_NF = this.c1TextBox_NC.CultureInfo.NumberFormat;
            System.Globalization.NumberFormatInfo Marze_NF = this.c1TextBox_Marze.CultureInfo.NumberFormat;
            System.Globalization.NumberFormatInfo Fakturovano_NF = this.c1TextBox_Fakturovano.CultureInfo.NumberFormat;
            System.Globalization.NumberFormatInfo DPH_NF = this.c1TextBox_DPH.CultureInfo.NumberFormat;
            System.Globalization.NumberFormatInfo CenaSDPH_NF = this.c1TextBox_CenaSDPH.CultureInfo.NumberFormat;
            // All eleven boxes get the same digit count. NumberDecimalDigits accepts 0 to 99 and
            // throws for values outside that range.
            this.c1TextBoxZbyva_Prov.CultureInfo.NumberFormat.NumberDecimalDigits =
            this.c1TextBoxZbyva_Fakt.CultureInfo.NumberFormat.NumberDecimalDigits =
            CenaSDPH_NF.NumberDecimalDigits =
            DPH_NF.NumberDecimalDigits =
            Fakturovano_NF.NumberDecimalDigits =
            Marze_NF.NumberDecimalDigits =
            NC_NF.NumberDecimalDigits =
            OC_NF.NumberDecimalDigits =
            Prov_NF.NumberDecimalDigits =
            SUBD_NF.NumberDecimalDigits =
            VV_NF.NumberDecimalDigits = pocet_des_celk;

            // pridam spravny format k hodnotam do textboxu
            this.c1TextBox_VlastVyk.CustomFormat =
                this.c1TextBox_Subd.CustomFormat =
                this.c1TextBox_Prov.CustomFormat =
                this.c1TextBox_OC.CustomFormat =
                this.c1TextBox_NC.CustomFormat =
                this.c1TextBox_Marze.CustomFormat =
                this.c1TextBox_Fakturovano.CustomFormat =
                this.c1TextBox_DPH.CustomFormat =
                this.c1TextBox_CenaSDPH.CustomFormat =
                this.c1TextBoxZbyva_Prov.CustomFormat =
                this.c1TextBoxZbyva_Fakt.CustomFormat =
                des_cisla;
        }


        #endregion fce Zaokrouhlovani() 

        #region Vyvolana zmena hodnoty druh dodavky
        [Modify("PS", "20.1.2005", TypUpravy.Pridan)]
        public delegate void ClickZmenaDodatky(object sender, int co);
        #endregion Vyvolana zmena hodnoty druh dodavky

    }
}
