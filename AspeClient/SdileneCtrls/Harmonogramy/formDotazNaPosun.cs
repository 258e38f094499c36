using System.Windows.Forms;

namespace AspeClient.SdileneCtrls.Harmonogramy
{
    /// <summary>
    /// Dotaz při posunu prvku, který má podřízené: posunout jen tento záznam, nebo celou jeho strukturu.
    /// </summary>
    public class formDotazNaPosun : VlastnostiForm
    {
        private readonly RadioButton rbPouzeTento = new RadioButton();
        private readonly RadioButton rbSeStrukturou = new RadioButton();

        public formDotazNaPosun()
        {
            Text = "Posun v harmonogramu";
            rbPouzeTento.Text = "Posunout pouze tento záznam";
            rbSeStrukturou.Text = "Posunout záznam i s podřízenými";
            rbSeStrukturou.Checked = true;
            PridejRadek(null, rbPouzeTento);
            PridejRadek(null, rbSeStrukturou);
        }

        /// <summary>True: posouvá se jen tento záznam; false: i jeho podřízené se zachováním struktury.</summary>
        public bool PosunPouzeTentoZaznam
        {
            get { return rbPouzeTento.Checked; }
        }
    }
}
