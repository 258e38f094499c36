using System;
using System.Data;
using System.Drawing;
using QuareNia.Tools;
using AspeSdilene;
using System.Windows.Forms;

namespace AspeClient.DatoveZakladny.komponenty.ButtonOceneni
{
    /// <summary>
    /// A small "..." button with a tooltip, meant to price a budget item from another
    /// price-database entry.
    /// </summary>
    public class ButtonOceneniDleDZ : System.Windows.Forms.Button
    {
        private System.Windows.Forms.ToolTip toolTip1;
        private System.ComponentModel.IContainer components;
        private int _iKodPR;		//odkaz na uzel na formulari (plati pro vsechny typy uzlu, tj. u Polozkoveho rozpoctu se takhle odkazuji na polozky, u Zdroje a u Strom na zdroje a stromy)
        private int _iKodPRStrom;	//odkaz na strom na formulari
        private int _iKodPRPredchudceStrom;	// odkaz na uzel predchudce stromu na formulari

        public ButtonOceneniDleDZ()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip1.ShowAlways = true;

            this.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Size = new System.Drawing.Size(24,20);
            this.Text = "...";
            this.toolTip1.SetToolTip(this, StringResource.GetString("strBudgetItemEvaluationByOtherInDB"));

            this.Click +=new EventHandler(ButtonOceneniDleDZ_Click);
        }

        private void ButtonOceneniDleDZ_Click(object sender, System.EventArgs e)
        {
        }


        /// <summary>
        /// Opens the price-database dialog for the item code k_pol_dz. The dialog is disposed when
        /// the using block ends.
        /// </summary>
        private DialogResult VyvolaniDatovek1(DataRow destRow, AspeSdilene.Enums.TYP_UZLU typ, int k_pol_dz)
        {
            DialogResult result = DialogResult.None;
            using (FormDZ formDZ = new FormDZ(typ, k_pol_dz))
            {
            }

            return result;
        }
        /// <summary>
        /// Opens the price-database dialog for database k_dz, limited by filter_zn_dz.
        /// </summary>
        private DialogResult VyvolaniDatovek2(
            DataRow destRow,
            AspeSdilene.Enums.TYP_UZLU typ,
            int k_dz,
            string filter_zn_dz
        )
        {
            // DialogResult.None is returned unless the dialog sets a result.
            DialogResult result = DialogResult.None;
            using (FormDZ formDZ = new FormDZ(typ, k_dz, filter_zn_dz))
            {
            }

            return result;
        }	

    }
}
