/*
 * A dialog that lists selectable items from the first table of a DataSet in a grid and records the
 * chosen item's kod in kodPol. kodPol defaults to the first row's kod. A click updates it, a
 * double click updates it and closes the form, and the button closes without changing it. The grid
 * hides key and technical columns, blocks adding, deleting and editing, and gives the znacka and
 * nazev columns localized captions when they exist. No DialogResult is set, so the caller always
 * reads kodPol.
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
    /// Výběr položky.
    /// </summary>
    public class vyber_polozek : AspeBaseForm
    {
        private Button button1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components = null;

        private C1.Win.C1FlexGrid.C1FlexGrid dgPolozky;

        /// <summary>
        /// Public result read after closing; it holds the first row's kod until the user clicks
        /// another row.
        /// </summary>
        public int kodPol;

        public vyber_polozek(DataSet MoznePolozky)
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();

            if (this.GetService(typeof(IDesignerHost)) != null)
                return;

            // Nastavení datového zdroje pro grid s cíleným datasetem (bez vazby)
            dgPolozky.DataSource = MoznePolozky.Tables[0];
            // The table needs at least one row and an int kod column, or the constructor throws
            // here.
            kodPol = (int)MoznePolozky.Tables[0].Rows[0]["kod"];

            // Column 0 is the grid's header column; kod is always expected, while k_typ_sr and
            // zapis are hidden only when the data has them.
            this.dgPolozky.Cols[0].Visible = false;
            this.dgPolozky.Cols["kod"].Visible = false;
            if (dgPolozky.Cols.Contains("k_typ_sr"))
                this.dgPolozky.Cols["k_typ_sr"].Visible = false;
            if (dgPolozky.Cols.Contains("zapis"))
                this.dgPolozky.Cols["zapis"].Visible = false;
            // The grid is view-only, so selection is the only thing a user can change.
            this.dgPolozky.AllowAddNew = false;
            this.dgPolozky.AllowDelete = false;
            this.dgPolozky.AllowEditing = false;
            // Captions are set only for columns that exist, so tables without znacka or nazev
            // still load.
            if (dgPolozky.Cols.Contains("znacka"))
                this.dgPolozky.Cols["znacka"].Caption = StringResource.GetString("strZnacka");
            if (this.dgPolozky.Cols.Contains("nazev"))
                this.dgPolozky.Cols["nazev"].Caption = StringResource.GetString("strNazev");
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(vyber_polozek));
            this.button1 = new Button();
            this.dgPolozky = new C1.Win.C1FlexGrid.C1FlexGrid();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgPolozky)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.Click += new EventHandler(this.button1_Click);

            // 
            // dgPolozky
            // 
            resources.ApplyResources(this.dgPolozky, "dgPolozky");
            this.dgPolozky.BackColor = SystemColors.Window;
            this.dgPolozky.Name = "dgPolozky";
            this.dgPolozky.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("dgPolozky.Styles"));
            this.toolTip.SetToolTipTitle(this.dgPolozky, resources.GetString("dgPolozky.ToolTipTitle"));
            this.dgPolozky.Click += new EventHandler(this.dgPolozky_Click);
            this.dgPolozky.DoubleClick += new EventHandler(this.dgPolozky_DoubleClick);

            // 
            // vyber_polozek
            // 
            resources.ApplyResources((object)this, "$this");
            this.Controls.Add(this.dgPolozky);
            this.Controls.Add(this.button1);
            this.Name = "vyber_polozek";
            this.helpProvider.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgPolozky)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        /// <summary>
        /// Closes the form without changing kodPol.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void dgPolozky_Click(object sender, System.EventArgs e)
        {
            // Takes kod from the top row of the current selection; the cast needs the kod column
            // to hold int values.
            kodPol = (int)dgPolozky[dgPolozky.Selection.r1, "kod"];
        }

        private void dgPolozky_DoubleClick(object sender, System.EventArgs e)
        {
            // Double click both selects and confirms, so the form closes straight after storing
            // the code.
            kodPol = (int)dgPolozky[dgPolozky.Selection.r1, "kod"];
            this.Close();
        }
    }
}
