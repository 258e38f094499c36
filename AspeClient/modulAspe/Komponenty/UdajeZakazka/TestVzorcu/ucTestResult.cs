/*
 * Shows a ResultDatasetKontroly in a label and a read-only grid. Init renames the detail columns
 * to localized captions, puts the note from the last status row in the label, binds the grid to
 * dtPodrobnosti and loads its saved layout. Column resizes and drags save that layout again. The
 * button closes the hosting form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeShared.Vypocet_KVSR;
using AspeClient.SdileneCtrls;
using AspeSdilene;
using C1.Win.C1FlexGrid;


namespace AspeClient.modulAspe.Komponenty.UdajeZakazka.TestVzorcu
{
    /// <summary>
    /// Vyúčtování všech vstupních prvků
    /// </summary>
    public class ucTestResult : AspeBaseControl
    {
        private Button button1;
        private QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport c1FlexGrid1;
        private Label label1;
        
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// dataset zpět pro volající formulář
        /// </summary>
        public ResultDatasetKontroly _dsResult;



        /// <summary>
        /// konstruktor objektu
        /// </summary>
        public ucTestResult()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Cleanup any resources being used.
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

        #region *********  Designer generated code  *********
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucTestResult));
            this.button1 = new System.Windows.Forms.Button();
            this.c1FlexGrid1 = new QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // c1FlexGrid1
            // 
            this.c1FlexGrid1._boolPiicaSupportEnabled = false;
            resources.ApplyResources(this.c1FlexGrid1, "c1FlexGrid1");
            this.c1FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
            this.c1FlexGrid1.Name = "c1FlexGrid1";
            ((C1.Win.C1FlexGrid.RowColCollection)(this.c1FlexGrid1.Rows)).Count = 1;
            this.c1FlexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid1.Styles"));
            this.c1FlexGrid1.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_AfterResizeColumn);
            this.c1FlexGrid1.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_BeforeEdit);
            this.c1FlexGrid1.AfterDragColumn += new C1.Win.C1FlexGrid.DragRowColEventHandler(this.c1FlexGrid1_AfterDragColumn);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ucTestResult
            // 
            this.Controls.Add(this.button1);
            this.Controls.Add(this.c1FlexGrid1);
            this.Controls.Add(this.label1);
            this.Name = "ucTestResult";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region ***** events *********
        /// <summary>
        /// Closing the parent form ends the ShowDialog call in frmTestResult.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            (Parent as Form).Close();
        }
        #endregion

        #region ********   public   *****
        /// <summary>
        /// Inicializace komponenty
        /// </summary>
        public void Init(ResultDatasetKontroly dsko)
        {            
            _dsResult = dsko;

            #region Překlad názvů sloupců
            // After the first rename the "znacka" column no longer exists, so a repeated Init on
            // the same dataset skips this block. The check tests only "znacka" but renames four
            // columns, so the four must exist together.
            if (dsko.dtPodrobnosti.Columns.Contains("znacka"))
            {
                dsko.dtPodrobnosti.Columns["znacka"].ColumnName = StringResource.GetString("strZnacka");
                dsko.dtPodrobnosti.Columns["poradi_vypoctu"].ColumnName = StringResource.GetString("strSequenceCalc");
                dsko.dtPodrobnosti.Columns["skutecne_poradi"].ColumnName = StringResource.GetString("strRealSequence");
                dsko.dtPodrobnosti.Columns["dokonceni_vypoctu"].ColumnName = StringResource.GetString("strStatus");
            }
            #endregion
            
            // Only the last row of dtStatus is used, so dtStatus needs at least one row and a
            // string "poznamka" in it.
            label1.Text = (string)_dsResult.dtStatus.Rows[_dsResult.dtStatus.Rows.Count - 1]["poznamka"];
            c1FlexGrid1.DataSource = _dsResult.dtPodrobnosti;
            // The layout stored under "Aspe"/"TestVzorce" is loaded after binding, when the bound
            // columns exist.
            c1FlexGrid1.NactiNastaveni("Aspe", "TestVzorce");
        }
        #endregion

        private void c1FlexGrid1_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Every edit is cancelled, so the grid is view-only.
            e.Cancel = true;
        }

        private void c1FlexGrid1_AfterResizeColumn(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // The layout is saved after each column resize so that NactiNastaveni restores it on a
            // later Init.
            c1FlexGrid1.UlozNastaveni();
        }

        private void c1FlexGrid1_AfterDragColumn(object sender, C1.Win.C1FlexGrid.DragRowColEventArgs e)
        {
            // Reordering a column by drag also saves the layout.
            c1FlexGrid1.UlozNastaveni();
        }
    }
}
