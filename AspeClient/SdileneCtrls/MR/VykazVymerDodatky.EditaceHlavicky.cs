/*
 * Handles events of a header grid and a data grid. Entering the header grid or moving between rows
 * and columns of the data grid raises position-changing and position-changed notifications.
 * Finishing a header cell edit either toggles Zapocitatelna_Polozka or Reklamace_Polozka, or
 * rounds the edited value and calls RecountHeaders. Which column acts as a toggle depends on
 * kategoriePolDod, skupinyZBV, Reklamace and RozlisovatZapocitatelne.
 */
namespace AspeClient.SdileneCtrls.MR
{
    using System;
    using System.Windows.Forms;
    using AspeClient.Tools;
    using C1.Win.C1TrueDBGrid;

    public partial class VykazVymerDodatky : AspeBaseControl
    {
        private void c1TrueDBGridHead_Enter(object sender, EventArgs e)
        {
            // The flag marks header focus before the position-changed notification is raised.
            this.focusOnHead = true;
            this.GeneratePozicePolozkyChanged();
        }

        private void c1TrueDBGridHead_AfterColEdit(object sender, ColEventArgs e)
        {
            // The toggle column shifts with the flags. With kategoriePolDod false, column 4 always
            // toggles Zapocitatelna_Polozka. With kategoriePolDod true, column 7 toggles it only
            // when RozlisovatZapocitatelne is set.
            if (((e.ColIndex == 4) && !this.kategoriePolDod) || ((((e.ColIndex == 7) && this.kategoriePolDod) || ((e.ColIndex == 6) && (this.skupinyZBV && !this.Reklamace)) || ((e.ColIndex == 5) && this.Reklamace)) && this.RozlisovatZapocitatelne) || (((((e.ColIndex == 9) && (this.kategoriePolDod && this.skupinyZBV)) && !this.Reklamace) || (((e.ColIndex == 8) && this.kategoriePolDod) && this.Reklamace)) && this.RozlisovatZapocitatelne))
            {
                this.Zapocitatelna_Polozka = !this.Zapocitatelna_Polozka;
                this.GenerateZapocitatelnePuvPolChanging();
            }
            if (this.Reklamace)
            {
                if (this.RozlisovatZapocitatelne)
                {
                    // With RozlisovatZapocitatelne set, the Reklamace toggle sits one column
                    // further right (6 or 9 instead of 5 or 8). The return skips rounding and
                    // recounting.
                    if (((e.ColIndex == 6) && !this.kategoriePolDod) || ((e.ColIndex == 9) && this.kategoriePolDod))
                    {
                        this.Reklamace_Polozka = !this.Reklamace_Polozka;
                        this.GenerateReklamacePuvPolChanging();
                        return;
                    }
                }
                else if (((e.ColIndex == 5) && !this.kategoriePolDod) || ((e.ColIndex == 8) && this.kategoriePolDod))
                {
                    this.Reklamace_Polozka = !this.Reklamace_Polozka;
                    this.GenerateReklamacePuvPolChanging();
                    return;
                }
            }
            // Toggle columns and nested calls skip this block. The flag is raised while the row is
            // written and restored afterwards.
            if (!(this.suppressHeadAfterColEdit || ((e.ColIndex == 7) && this.kategoriePolDod) || ((e.ColIndex == 4) && !this.kategoriePolDod) || ((e.ColIndex == 6) && (this.skupinyZBV && !this.Reklamace)) || ((e.ColIndex == 5) && this.Reklamace) || (((e.ColIndex == 9) && (this.kategoriePolDod && this.skupinyZBV)) && !this.Reklamace) || (((e.ColIndex == 8) && this.kategoriePolDod) && this.Reklamace)))
            {
                bool suppressHeadAfterColEdit = this.suppressHeadAfterColEdit;
                this.suppressHeadAfterColEdit = true;
                if (this.dataHead.Tables[0].Rows[this.c1TrueDBGridHead.Row][e.ColIndex] != DBNull.Value)
                {
                    this.dataHead.Tables[0].Rows[this.c1TrueDBGridHead.Row][e.ColIndex] = Matika.Round(Convert.ToDouble(this.dataHead.Tables[0].Rows[this.c1TrueDBGridHead.Row][e.ColIndex]), this.pocetDesetinnychMist);
                }
                try
                {
                    // Editing column 2 fills an empty row 1, column 3 with the value of row 1,
                    // column 2, regardless of the current row.
                    if ((e.ColIndex == 2) && (this.dataHead.Tables[0].Rows[1][3] == DBNull.Value))
                    {
                        this.dataHead.Tables[0].Rows[1][3] = this.dataHead.Tables[0].Rows[1][2];
                    }
                    // An InvalidCastException here is ignored, so the suppress flag below is still
                    // restored.
                    this.RecountHeaders();
                }
                catch (InvalidCastException)
                {
                }
                this.suppressHeadAfterColEdit = suppressHeadAfterColEdit;
            }
        }

        private void c1TrueDBGridData_BeforeRowColChange(object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e)
        {
            // Paired with the changed notification raised after the move.
            this.GeneratePozicePolozkyChanging();
        }

        private void c1TrueDBGridData_RowColChange(object sender, RowColChangeEventArgs e)
        {
            this.GeneratePozicePolozkyChanged();
        }
    }
}
