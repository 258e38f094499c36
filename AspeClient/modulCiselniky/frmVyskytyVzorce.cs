/*
 * Lists the uses of a calculation formula in a read-only grid: the public constructor loads the
 * data through the module right away, while the protected one only builds the form for subclasses
 * that call Zobraz with their own dataset.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeServer.Interface;

namespace AspeClient.modulCiselniky
{
    /// <summary>
    /// Výskyty kalkulačního vzorce: kde je vzorec k_kv použit (procedura usp_VyskytyKV přes
    /// VratDatasetVyskytyKV modulu seznamu vzorců), v mřížce jen ke čtení. Otevírá ho odkaz
    /// panelu vzorce (ucCisKV_Seznam2).
    /// </summary>
    public class frmVyskytyVzorce : AspeClient.Tools.AspeBaseForm
    {
        protected DataGridView gridVyskyty;
        private Button btnZavrit;

        public frmVyskytyVzorce(ImodulCiselnikKVSeznam modul, int k_kv)
        {
            this.InitializeComponent();
            // With a null module the grid simply stays empty.
            if (modul != null)
                this.Zobraz(modul.VratDatasetVyskytyKV(k_kv));
        }

        protected frmVyskytyVzorce()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Ukáže první tabulku výsledku; bez výsledku nechá mřížku prázdnou.
        /// </summary>
        protected void Zobraz(DataSet ds)
        {
            if (ds != null && ds.Tables.Count > 0)
                this.gridVyskyty.DataSource = ds.Tables[0];
        }

        /// <summary>
        /// btnZavrit is both AcceptButton and CancelButton, so Enter and Escape both close the form
        /// with OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridVyskyty = new DataGridView();
            this.btnZavrit = new Button();
            this.SuspendLayout();
            this.gridVyskyty.AllowUserToAddRows = false;
            this.gridVyskyty.AllowUserToDeleteRows = false;
            this.gridVyskyty.ReadOnly = true;
            this.gridVyskyty.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.gridVyskyty.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridVyskyty.Location = new Point(8, 8);
            this.gridVyskyty.Size = new Size(476, 300);
            this.gridVyskyty.Name = "gridVyskyty";
            this.btnZavrit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnZavrit.DialogResult = DialogResult.OK;
            this.btnZavrit.Location = new Point(404, 316);
            this.btnZavrit.Size = new Size(80, 24);
            this.btnZavrit.Text = "OK";
            this.btnZavrit.Name = "btnZavrit";
            this.AcceptButton = this.btnZavrit;
            this.CancelButton = this.btnZavrit;
            this.ClientSize = new Size(492, 348);
            this.Controls.Add(this.gridVyskyty);
            this.Controls.Add(this.btnZavrit);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmVyskytyVzorce";
            this.Text = StringResource.GetString("strVyskytyVzorce");
            this.ResumeLayout(false);
        }
    }
}
