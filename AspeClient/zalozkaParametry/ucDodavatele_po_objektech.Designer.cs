namespace AspeClient.zalozkaParametry
{
    partial class ucDodavatele_po_objektech
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
    }
}
