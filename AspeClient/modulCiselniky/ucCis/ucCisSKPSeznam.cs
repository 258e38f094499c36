/*
 * A user control for editing one SKP list row: binds its fields to table columns and fills each
 * new row's k_skp with the code given to the constructor.
 */
using System.Data;
using System.Windows.Forms;



namespace AspeClient.modulCiselniky.ucCis
{
    public partial class ucCisSKPSeznam : ucCisBase
    {       
        /// <summary>
        /// Holds -1 until the constructor stores the caller's code.
        /// </summary>
        int k_skp = -1;

        public ucCisSKPSeznam(int kod)
        {
            k_skp = kod;
            InitializeComponent();
        }

        public override void DoDatabindings(DataTable dt)
        {
            BindThis(ucAutoLookSKP.likeTextBox, "KodX", dt, "k_skp");
            BindThis(editznacka, "Text", dt, "znacka");
            BindThis(editnazev, "Text", dt, "nazev");
            BindThis(ucAutoLookMJ.likeTextBox, "KodX", dt, "k_mj");
            BindThis(DDPMasky.txtBox, "Text", dt, "sezn_polozek");
            base.DoDatabindings(dt);
        }

        public override void NovaVeta()
        {
            base.NovaVeta();
            // Runs after the base call, so each new row carries the constructor's SKP code.
            Row0["k_skp"] = k_skp;
        }

     
    }
}
