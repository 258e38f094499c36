/*
 * A dialog that shows candidate investors in a read-only-row grid and records the chosen
 * investor's kod in k_vety. k_vety starts as the first row's kod. A single click updates it, and a
 * double click updates it and closes the form. The button closes the form without changing it. No
 * DialogResult is set, so the caller reads k_vety however the form was closed.
 */
namespace AspeClient.modulSouhrnyRozpocet
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    using AspeClient.Tools;

    using C1.Win.C1FlexGrid;

    using Excel = Microsoft.Office.Interop.Excel;

    /// <summary>
    /// Výběr investora.
    /// </summary>
    public class vyber_investoru : AspeBaseForm
    {
        private C1.Win.C1FlexGrid.C1FlexGrid FGInv;
        private Button button1;
        /// <summary>
        /// Public result read by the caller after the dialog closes; it always holds some row's kod
        /// once the constructor has run outside the designer.
        /// </summary>
        public int k_vety;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components = null;

        public vyber_investoru(DataTable dsMozneInv)
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();

            // In the designer there is no data, so binding and column setup are skipped.
            if (this.GetService(typeof(IDesignerHost)) != null)
                return;

            // Nastavení datového zdroje pro grid s cíleným datasetem (bez vazby)
            FGInv.DataSource = dsMozneInv;
            FGInv.AllowAddNew = false;
            FGInv.AllowDelete = false;
            //
            // Nastavení vlaství sloupců - ID investora se nemusí zobrazovat
            FGInv.Cols[0].Visible = false;
            // Hides the grid's header column and the first data column along with kod, so the
            // codes stay out of sight.
            FGInv.Cols[1].Visible = false;
            FGInv.Cols["kod"].Visible = false;

            // Requires at least one row; an empty table throws here.
            k_vety = Convert.ToInt32(dsMozneInv.Rows[0]["kod"]);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(vyber_investoru));
            this.FGInv = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.button1 = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FGInv)).BeginInit();
            this.SuspendLayout();
            // 
            // FGInv
            // 
            resources.ApplyResources(this.FGInv, "FGInv");
            this.FGInv.BackColor = SystemColors.Window;
            this.FGInv.Name = "FGInv";
            this.FGInv.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("FGInv.Styles"));
            this.toolTip.SetToolTipTitle(this.FGInv, resources.GetString("FGInv.ToolTipTitle"));
            this.FGInv.Click += new EventHandler(this.FGInv_Click);
            this.FGInv.DoubleClick += new EventHandler(this.FGInv_DoubleClick);

            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.Click += new EventHandler(this.button1_Click);

            // 
            // vyber_investoru
            // 
            resources.ApplyResources((object)this, "$this");
            this.Controls.Add(this.button1);
            this.Controls.Add(this.FGInv);
            this.Name = "vyber_investoru";
            this.helpProvider.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));

            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FGInv)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        private void FGInv_Click(object sender, System.EventArgs e)
        {
            // Reads kod from the top row of the current selection, and the cast needs an int in
            // that column.
            k_vety = (int)FGInv[FGInv.Selection.r1, "kod"];
        }

        private void FGInv_DoubleClick(object sender, System.EventArgs e)
        {
            k_vety = (int)FGInv[FGInv.Selection.r1, "kod"];
            this.Close();
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            // Closes the form and keeps whatever k_vety last held.
            this.Close();
        }
    }
}
