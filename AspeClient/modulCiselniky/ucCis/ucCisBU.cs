/*
 * A data-bound editor for a row that refers to a bank through its k_banka column. It binds the
 * row's columns to edit fields and shows the bank's code and name, fetched by key through
 * modulCiselnik. A bank is picked either by typing a code into editbankakod, which is resolved
 * when focus leaves the box, or by choosing it in a frmCisBanky dialog opened from the lookup's
 * three-dot button. Both routes end in the KodBanky setter, which writes Row0["k_banka"] and
 * refreshes the displayed details.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using AspeClient.modulCiselniky;

namespace AspeClient.modulCiselniky.ucCis
{
    public partial class ucCisBU : ucCisBase
    {


        public ucCisBU()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        public override void ZobrazDalsiDetailyVety()
        {
            try
            {
                // If k_banka is not an int (for example DBNull) or the bank row is missing, the
                // catch blanks both display fields so the previous record's bank is not left on
                // screen.
                ZobrazDetailyPodlek_banky((int)this.Row0["k_banka"]);
            }
            catch
            {
                this.editbankakod.Clear();
                this.ucAutoLookUpBanka.likeTextBox.Clear();
            }
        }

        /// <summary>
        /// Provadi vzajemne navazani dat datasetu s edit poli. Napr. edit = 1, databina = datasetpole
        /// </summary>
        /// <param name="dt"></param>
        public override void DoDatabindings(DataTable dt)
        {
            BindThis(lblkod, "Text", dt, "kod");
            BindThis(editext_kod, "Text", dt, "ext_kod");
            // editk_banka carries the raw key, and the KodBanky setter compares its text before
            // writing the row.
            BindThis(editk_banka, "Text", dt, "k_banka");
            BindFixedCharAsTextBox(editnazev, "Text", dt, "nazev");
            BindFixedCharAsTextBox(editznacka, "Text", dt, "znacka");
            base.DoDatabindings(dt);
        }


        public delegate bool ucAutoLookUpBankaClick(object zdroj);

        public event ucAutoLookUpBankaClick theedotclick;
        private void ucAutoLookUpBanka_OnThreeDotButtonClick(object sender, EventArgs e)
        {
        }


        public delegate bool btnBankaClick(object zdroj);

        public event btnBankaClick OnbtnBankaClick;
        private void btnBanka_Click(object sender, EventArgs e)
        {
            using (frmCisBanky aForm = new frmCisBanky())
            {
                aForm.pgsCisBanky1.KodVety = KodBanky;
                if (aForm.ShowDialog(this) == DialogResult.OK) KodBanky = aForm.pgsCisBanky1.KodVety;
            }
            if (OnbtnBankaClick != null) OnbtnBankaClick(this);
        }

        #region CBANKY
        private void ZobrazDetailyPodlek_banky(int kod)
        {

            String[] sloupce = new String[] { "kod", "nazev", "kod_banky" };
            // Takes the first row of the first table, so an unknown key throws here;
            // ZobrazDalsiDetailyVety and BankaPodleZnacky catch this.
            DataRow drow = modulCiselnik.VratDoplnujiciInformace("c_banky", kod, sloupce).Tables[0].Rows[0];

            this.editbankakod.Text = drow["kod_banky"].ToString();
            this.ucAutoLookUpBanka.likeTextBox.Text = drow["nazev"].ToString();
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int KodBanky
        {
            get
            {
                try
                {
                    // Any failure, including a DBNull cast, yields -1, and the dialogs receive
                    // that as their starting KodVety.
                    EndEdit();
                    return (int)Row0["k_banka"];
                }
                catch { return -1; }
            }
            set
            {
                // The row is written only when the key text differs (text "5" with value 5 skips
                // the write), but the details are refreshed either way.
                if (editk_banka.Text != value.ToString())
                {
                    Row0["k_banka"] = value;
                }
                //vybuildime si datset an zobraizmi relevatni polozku
                ZobrazDetailyPodlek_banky(value);
            }
        }

        private void BankaPodleZnacky(String likearg)
        {


            try
            {
                // An empty code goes through the same catch as a failed lookup, so leaving the box
                // empty restores the text shown before Enter.
                if (likearg == "")
                {
                    throw new InvalidExpressionException();
                }

                object o = modulCiselnik.VratKodPodleZnacky("c_banky", likearg);
                // A null result means no bank has that code, so the old text comes back.
                if (o != null)
                    KodBanky = (int)o;
                else
                {
                    editbankakod.Text = old_editbankakod;
                }
            }
            catch (System.Exception)
            {
                editbankakod.Text = old_editbankakod;
            }

        }     

        

        #endregion
       

        #region bankakod
        /// <summary>
        /// Holds the editbankakod text captured on Enter, which is put back whenever the typed code
        /// cannot be resolved.
        /// </summary>
        string old_editbankakod = "";
        private void editbankakod_Enter(object sender, EventArgs e)
        {
            old_editbankakod = editbankakod.Text;
            // Clearing on entry lets the user type a fresh code; leaving without typing anything
            // falls into the empty-code path and restores the old text.
            editbankakod.Clear();
        }

        private void editbankakod_Leave(object sender, EventArgs e)
        {
            BankaPodleZnacky(editbankakod.Text );
        }

        private void editbankakod_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                // Enter moves focus onward, which fires Leave and so starts the lookup.
                SendKeys.Send("{TAB}");
            }
        }        
        #endregion

        private void ucAutoLookUpBanka_OnThreeDotButtonClick(object sender)
        {
            using (frmCisBanky aForm = new frmCisBanky())
            {
                // The dialog opens on the current bank, or -1 when there is none; only OK writes
                // back the selection, and theedotclick is raised whatever the outcome.
                aForm.pgsCisBanky1.KodVety = KodBanky;
                if (aForm.ShowDialog(this) == DialogResult.OK) KodBanky = aForm.pgsCisBanky1.KodVety;
            }
            if (theedotclick != null) theedotclick(this);
        }

        private void editk_banka_Paint(object sender, PaintEventArgs e)
        {

        }

        private void editbankakod_Paint(object sender, PaintEventArgs e)
        {

        }

        private void lblkod_Click(object sender, EventArgs e)
        {

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }
    }
}
