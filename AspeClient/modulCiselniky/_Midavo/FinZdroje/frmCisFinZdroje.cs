/*
 * Dialog whose constructor creates one list page and docks it over the whole client area through
 * VlozStranku. Closing the dialog stops that page's module if it has one.
 */
namespace AspeClient.modulCiselniky._Midavo.FinZdroje
{
    /// <summary>Dialog číselníku „Finanční zdroje“ (stránka pgsCisFinZdroje).</summary>
    public class frmCisFinZdroje : frmCisBase
    {
        public pgsCisFinZdroje pgsCisFinZdroje1;

        public frmCisFinZdroje()
        {
            this.pgsCisFinZdroje1 = new pgsCisFinZdroje();
            VlozStranku(this.pgsCisFinZdroje1, "pgsCisFinZdroje1", "Finanční zdroje");
            this.Name = "frmCisFinZdroje";
        }
    }
}
