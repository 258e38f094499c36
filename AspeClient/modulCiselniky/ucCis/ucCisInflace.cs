/*
 * Ties two date pickers and a percentage box to the "od", "do" and "procento" columns, and guards
 * both save paths with a period check: when the start date is later than the end date, a message
 * is shown and the base save is skipped.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using AspeServer;

namespace AspeClient.modulCiselniky.ucCis
{
    public partial class ucCisInflace : ucCisBase
    {
        public ucCisInflace()
        {
            InitializeComponent();
        }

        public override void DoDatabindings(System.Data.DataTable dt)
        {
            this.BindThis(this.dateTimePickerOd , "Value" , dt , "od" );
            this.BindThis(this.dateTimePickerDo , "Value" , dt , "do" );
            this.BindThis(this.c1BoxProcento , "Value" , dt , "procento" );
            base.DoDatabindings(dt);
        }
        
        /// <summary>
        /// A picker whose Value is not a DateTime counts as the current moment, so an empty start
        /// with an end of yesterday compares now &gt; yesterday and is rejected.
        /// </summary>
        public override void UpdateVety()
        {
            // Kontorly ....
            if ( (dateTimePickerOd.Value is DateTime ? Convert.ToDateTime(dateTimePickerOd.Value) : DateTime.Now) > (dateTimePickerDo.Value is DateTime ? Convert.ToDateTime(dateTimePickerDo.Value) : DateTime.Now) )
            {
               // Od nesmi byt vetsi nez Do !!!
                MessageBox.Show(StringResource.GetString("strKontrolaObdobi"), "Aspe" , MessageBoxButtons.OK , MessageBoxIcon.Hand);
                return;
            }
            base.UpdateVety();
        }

        public override int ZapisNovouVetu()
        {
            // Kontorly ....
            if ( (dateTimePickerOd.Value is DateTime ? Convert.ToDateTime(dateTimePickerOd.Value) : DateTime.Now) > (dateTimePickerDo.Value is DateTime ? Convert.ToDateTime(dateTimePickerDo.Value) : DateTime.Now) )
            {
               // Od nesmi byt vetsi nez Do !!!
                MessageBox.Show(StringResource.GetString("strKontrolaObdobi"), "Aspe" , MessageBoxButtons.OK , MessageBoxIcon.Hand);
                // Returns -1 without calling the base, so no new row is written.
                return -1;
            }
            return base.ZapisNovouVetu();
        }
    }
}
