/*
 * Lets the user pick, for each item of a source dataset, a replacement item from a DropDownT4
 * tree, and passes the resulting pairs to the variant. Init must be called with the dataset and
 * IVarianta before the form is shown. It builds dtZameny_SR with one row per source row and binds
 * it to flexPSR through a view sorted by znacka_stara. Clicking the button cell of a row opens the
 * drop-down, and its Closing handler writes the chosen code and mark into that row. btnOK accepts
 * only when every row has a chosen code, and then calls UpravKamenyKLNaPolozkachStavby.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using AspeClient.Tools;
using AspeServer.Interface;
using System.Resources;
using AspeClient.SdileneCtrls.CombaPKVaSR;

namespace AspeClient.SdileneCtrls.ImportExport
{
    public class frmZamenaPolozekKL : AspeBaseForm
    {
        private C1.Win.C1FlexGrid.C1FlexGrid flexPSR;
        private Button btnOK;
        private Button btnStorno;
        private System.ComponentModel.Container components = null;
        private DataTable dtZameny_SR;
        private IVarianta var;
        /// <summary>
        /// Holds the source rows passed to Init; its first table must provide kod and znacka
        /// columns.
        /// </summary>
        private DataSet dsPuvodni = new DataSet();
        private DropDownT4 dropDownSR_T0;

        public frmZamenaPolozekKL()
        {
            InitializeComponent();
        }

        public void Init(DataSet ds, IVarianta Varianta)
        {
            this.dsPuvodni = ds;
            this.var = Varianta;
            InitGrid();
        }

        private void InitGrid()
        {
            dtZameny_SR = VytvorStrukturuTabulky();

            // Each row starts unmatched: pouzit is true, kod_nova is -1 as the marker btnOK checks
            // for, the mark is a placeholder and typ_pkv is empty. A repeated kod violates the
            // kod_stara primary key, and Add throws.
            foreach (DataRow row in dsPuvodni.Tables[0].Rows)
            {
                dtZameny_SR.Rows.Add(
                    new object[]{true, row["kod"], row["znacka"], "[nezadáno]",-1, DBNull.Value} );
            }
            NastaveniFlexePSR();
        }
      
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmZamenaPolozekKL));
            this.flexPSR = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnStorno = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flexPSR)).BeginInit();
            this.SuspendLayout();
            // 
            // flexPSR
            // 
            resources.ApplyResources(this.flexPSR, "flexPSR");
            this.flexPSR.BackColor = System.Drawing.SystemColors.Window;
            this.flexPSR.Name = "flexPSR";
            this.flexPSR.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.flexPSR.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flexPSR.Styles"));
            this.toolTip.SetToolTipTitle(this.flexPSR, resources.GetString("flexPSR.ToolTipTitle"));
            this.flexPSR.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexPSR_CellButtonClick);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.toolTip.SetToolTipTitle(this.btnOK, resources.GetString("btnOK.ToolTipTitle"));
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnStorno
            // 
            resources.ApplyResources(this.btnStorno, "btnStorno");
            this.btnStorno.Name = "btnStorno";
            this.toolTip.SetToolTipTitle(this.btnStorno, resources.GetString("btnStorno.ToolTipTitle"));
            this.btnStorno.Click += new System.EventHandler(this.btnStorno_Click);
            // 
            // frmZamenaPolozekKL
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnStorno);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.flexPSR);
            this.Name = "frmZamenaPolozekKL";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flexPSR)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Událose pro kliknutí na tlačítko pro vyvolání menu.
        /// </summary>
        /// <param name="sender">ZdV</param>
        /// <param name="e">Argumenty</param>
        private void flexPSR_CellButtonClick(object sender, RowColEventArgs e)
        {
            if (flexPSR.Cols[e.Col].ComboList == "...")
            {
                string colName = flexPSR.Cols[e.Col].Name;
                switch (colName)
                {
                    case "kod_nova":
                        {
                            VyvolaniTypuPSR(e.Row);
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Metoda nastaví barvu sfloupců pro polozky soupisu praci
        /// </summary>
        public void OStylujSloupcePSR()
        {
            
            // Applies the red ChybnePKV style to column 1 of every data row, skipping header row
            // 0; the style is added in NastaveniFlexePSR, which must run first.
            if ( flexPSR.Rows.Count>1)
            {
                for (int i = 1; i < flexPSR.Rows.Count; i++)
                {
                    flexPSR.SetCellStyle(i, 1, flexPSR.Styles["ChybnePKV"]);
                }
            }
        }

        /// <summary>
        /// Struktura tabulky
        /// </summary>
        /// <returns></returns>
        private DataTable VytvorStrukturuTabulky()
        {
            DataTable TEMP_dt = new DataTable();
            
            TEMP_dt.Columns.Add("pouzit", typeof(System.Boolean));
        
            TEMP_dt.Columns.Add("kod_stara", typeof(System.Int32));
            TEMP_dt.Columns.Add("znacka_stara", typeof(System.String));
            TEMP_dt.Columns.Add("znacka_nova", typeof(System.String));
            TEMP_dt.Columns.Add("kod_nova", typeof(System.Int32));
            TEMP_dt.Columns.Add("typ_pkv", typeof(System.Int32));
            
            // With kod_stara as the key, each source item can appear at most once.
            TEMP_dt.PrimaryKey = new DataColumn[]{TEMP_dt.Columns["kod_stara"]};
     
            return TEMP_dt;
        }

        /// <summary>
        /// Nastaví grid pro zobrazení záměn položek.
        /// </summary>
        private void NastaveniFlexePSR()
        {
            //vlastnosti Flexu pro zobrazeni Soupisu praci
            CellStyle styNormalni = this.flexPSR.Styles.Normal;

            CellStyle csCBS = this.flexPSR.Styles.Add("NeEditovatelne");
            csCBS.ForeColor = Color.Black;
            csCBS.BackColor = Color.LightGray;

            this.flexPSR.Styles.Add("Normalni").ForeColor = Color.Black;
            this.flexPSR.Styles.Add("ChybnePKV").ForeColor = Color.Red;

            // The view is sorted by the old mark, so grid order differs from table order; rows are
            // therefore reached through Rows[row].DataIndex in the view rather than by grid index.
            DataView dwPSR = new DataView(dtZameny_SR);
            dwPSR.Sort = "znacka_stara";
            this.flexPSR.DataSource = dwPSR;

            this.flexPSR.AllowDragging = AllowDraggingEnum.None;

            // Indexes follow the column order from VytvorStrukturuTabulky: pouzit, kod_stara and
            // typ_pkv are hidden, znacka_stara and znacka_nova get captions, and kod_nova becomes
            // a narrow column whose "..." combo list shows a button.
            this.flexPSR.Cols[0].Width = 0;
            this.flexPSR.Cols[1].Width = 0;
            this.flexPSR.Cols[4].Width = SdileneObjekty.SirkaScrollBoxu() + 2;
            this.flexPSR.Cols[5].Width = 0;
            this.flexPSR.Cols[4].ComboList = "...";
            this.flexPSR.Cols[4].AllowResizing = false;
            this.flexPSR.Cols[4].Caption = "";
            this.flexPSR.Cols[2].Caption = "PKL";
            this.flexPSR.Cols[3].Caption = "PKL nová";
           

            OStylujSloupcePSR();
         }

        /// <summary>
        /// Vyvolani editace PKV 
        /// </summary>
        /// <param name="row"></param>
        private void VyvolaniTypuPSR(int row)
        {
            // A new drop-down is built on each click for the variant's KodMatriceSR; the grid row
            // number is stored in Tag so the Closing handler knows which row to update.
            this.dropDownSR_T0 = new DropDownT4(var, (int)var.KodMatriceSR);
             dropDownSR_T0.Closing += new System.ComponentModel.CancelEventHandler(dropDownSR_T0_Closing);
                      
            dropDownSR_T0.Tag = row;
            dropDownSR_T0.UpDropDown = false;

            DataRow rowPSR = ((DataView)this.flexPSR.DataSource)[this.flexPSR.Rows[row].DataIndex].Row;

            // Shown next to the cell in column 3, the znacka_nova column.
            dropDownSR_T0.ShowFromFlexGrid(this.flexPSR, -1, row, 3);
        }

        /// <summary>
        /// Událost na zavření nového okna.
        /// </summary>
        /// <param name="sender">Zdroj</param>
        /// <param name="e">Argumenty</param>
        private void dropDownSR_T0_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (dropDownSR_T0.DialogResult == DialogResult.OK)
            {
                int row = (int)dropDownSR_T0.Tag;
                DataRow rwPSR = ((DataView)this.flexPSR.DataSource)[this.flexPSR.Rows[row].DataIndex].Row;
                DataRow rwData;
                // The selected tree node's Tag holds the chosen DataRow; its k_typ_sr and znacka
                // are written both to the underlying table row and to the grid cells.
                if ((rwData = (DataRow)dropDownSR_T0.treeView1.SelectedNode.Tag) != null)
                {
                    rwPSR["kod_nova"] = this.flexPSR[row, "kod_nova"] = rwData["k_typ_sr"];
                    rwPSR["znacka_nova"] = this.flexPSR[row, "znacka_nova"] = rwData["znacka"];
                }
            }
            // Unsubscribes so that the handler does not stay attached to the closed drop-down; a
            // new delegate with the same target and method removes it.
            dropDownSR_T0.Closing -= new System.ComponentModel.CancelEventHandler(dropDownSR_T0_Closing);
        }

      

        private void btnStorno_Click(object sender, EventArgs e)
        {
            // On cancel, callers see DialogResult.No, not Cancel.
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Any row still holding kod_nova -1 blocks saving with a warning and keeps the dialog
            // open.
            if (dtZameny_SR.Select("kod_nova < 0 ").Length > 0)
            {
                MessageBox.Show(StringResource.LoadString("strNejsouPrirKL"), StringResource.LoadString("strUpozorneni"));
                return;
            }
            DataSet ds = new DataSet();
            // The table is passed to the variant inside a new DataSet.
            ds.Tables.Add(dtZameny_SR);

            var.UpravKamenyKLNaPolozkachStavby(ds);

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
