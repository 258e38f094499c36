/*
 * Binds a table of node types to the edit fields and shows the icon for the current row. The icon
 * code lives in Row0's k_ikona column. The button opens an icon picker preselected with that code
 * and writes an accepted choice back through KodIkony, whose setter redraws the picture.
 */
using System;
using System.Data;
using System.Windows.Forms;

using AspeClient.Tools;

namespace AspeClient.modulCiselniky.ucCis
{
    public partial class ucCisTypyUzlu : ucCisBase
    {
        #region Konstruktor

        public ucCisTypyUzlu()
        {
            InitializeComponent();
        } 

        #endregion

        public override void DoDatabindings(DataTable dt)
		{
			BindThis(editNazev, "Text", dt, "Nazev");
			BindThis(editTabulka, "Text", dt, "tabulka");
			BindThis(editPopis_uzlu, "Text", dt, "popis_uzlu");
			BindThis(editk_ikona, "Text", dt, "k_ikona");

			// The code column is bound to a label, so it is shown but cannot be edited here.
			BindThis(lblkod, "Text", dt, "kod");
			base.DoDatabindings(dt);
		}

		public override void ZobrazDalsiDetailyVety()
		{
			ZobrazIkonuPodlek_ikona(KodIkony);
		}

        #region manipulace s ikonou

        public new delegate bool btnIkonaClick(object zdroj);
        /// <summary>Event callback pro btnIkona</summary>
        public event btnIkonaClick OnbtnIkonaClick;

        /// <summary>
        /// Only an OK result changes the code. The event is raised afterwards even when the dialog
        /// was cancelled.
        /// </summary>
        private void btnIkona_Click(object sender, System.EventArgs e)
        {
            using(frmCisIkony frmCisIkony = new frmCisIkony())
            {
                frmCisIkony.pgsCisIkony1.KodVety = KodIkony;
                if (frmCisIkony.ShowDialog(this) == DialogResult.OK)
                {
                    KodIkony = frmCisIkony.pgsCisIkony1.KodVety;
                }
            }

            if (OnbtnIkonaClick != null)
            {
                OnbtnIkonaClick(this);
                return;
            }
        }

        private void ZobrazIkonuPodlek_ikona(int kod)
        {
            try
            {
                picBIkona.Image = SdileneObjekty.VratImage(kod);
            }
            catch (Exception)
            {
                // Any exception from the image lookup leaves the picture empty instead of
                // propagating.
                picBIkona.Image = null;
            }
        }

        /// <summary> Kod ikony podle tabulky k_ikona. </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(
          System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public int KodIkony
        {
            get
            {
                try
                {
                    EndEdit();
                    return (int)Row0["k_ikona"];
                }
                catch
                {
                    return -1;
                }
            }
            set
            {
                // The row is written only when the bound text box shows a different code, but the
                // picture is refreshed on every set.
                if (editk_ikona.Text != value.ToString())
                {
                    Row0["k_ikona"] = value;
                }
                ZobrazIkonuPodlek_ikona(value);
            }
        }

        #endregion
    }
}
