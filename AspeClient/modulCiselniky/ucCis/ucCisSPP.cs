/*
 * Edit panel for an SPP record: two text fields are bound by column name, and a drop-down binds
 * its SelectedValue to the first row column whose name ends in "grp". NactiGRP fills the drop-down
 * from the SPP catalogue module, with "kod" as the item value. The binding and the item list are
 * set up independently. The combo can show the record's group only when the list contains that
 * code.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeServer.Interface;
namespace AspeClient.modulCiselniky.ucCis
{
    /// <summary>
    /// Panel věty číselníku syntetických skupin SPP (c_teldarel_spp_v): značka, popis a skupina,
    /// kterou uživatel vybere ze seznamu skupin (NactiGRP, VratSPP_GRP).
    /// </summary>
    public class ucCisSPP : AspeClient.modulCiselniky.ucCis.ucCisBase
    {
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editznacka;
        private Label lbleditznacka;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editpopis;
        private Label lbleditpopis;
        /// <summary>
        /// DropDownList style means the user can only pick one of the loaded groups, not type a new
        /// value.
        /// </summary>
        private ComboBox cmbGRP;
        private Label lblGRP;

        public ucCisSPP()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            ((ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            this.editznacka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lbleditznacka = new Label();
            this.lbleditznacka.AutoSize = true;
            this.lbleditznacka.Location = new Point(8, 15);
            this.lbleditznacka.Name = "lbleditznacka";
            this.lbleditznacka.Text = "Značka";
            this.editznacka.Location = new Point(110, 12);
            this.editznacka.MaxLength = 20;
            this.editznacka.Name = "editznacka";
            this.editznacka.Size = new Size(100, 20);
            this.editznacka.TabIndex = 0;
            this.Controls.Add(this.lbleditznacka);
            this.Controls.Add(this.editznacka);
            this.editpopis = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lbleditpopis = new Label();
            this.lbleditpopis.AutoSize = true;
            this.lbleditpopis.Location = new Point(8, 41);
            this.lbleditpopis.Name = "lbleditpopis";
            this.lbleditpopis.Text = "Popis";
            this.editpopis.Location = new Point(110, 38);
            this.editpopis.MaxLength = 100;
            this.editpopis.Name = "editpopis";
            this.editpopis.Size = new Size(300, 20);
            this.editpopis.TabIndex = 1;
            this.Controls.Add(this.lbleditpopis);
            this.Controls.Add(this.editpopis);
            this.cmbGRP = new ComboBox();
            this.lblGRP = new Label();
            this.lblGRP.AutoSize = true;
            this.lblGRP.Location = new Point(8, 67);
            this.lblGRP.Name = "lblGRP";
            this.lblGRP.Text = "Skupina";
            this.cmbGRP.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbGRP.Location = new Point(110, 64);
            this.cmbGRP.Name = "cmbGRP";
            this.cmbGRP.Size = new Size(300, 21);
            this.cmbGRP.TabIndex = 2;
            this.Controls.Add(this.lblGRP);
            this.Controls.Add(this.cmbGRP);
            this.Name = "ucCisSPP";
            this.Size = new Size(459, 351);
            ((ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Sváže pole panelu se sloupci věty, kterou načetl modul číselníku (VratVetu, VytvorDefaultniVetu).
        /// </summary>
        public override void DoDatabindings(DataTable dt)
        {
            this.BindSloupec(this.editznacka, dt, "znacka");
            this.BindSloupec(this.editpopis, dt, "popis");
            // skupina: sloupec věty s kódem syntetické skupiny (k_..._grp)
            this.cmbGRP.DataBindings.Clear();
            foreach (DataColumn c in dt.Columns)
            {
                // ToLower makes the match case-insensitive, and the break keeps only the first
                // match in column order, e.g. "K_SPP_GRP". If no column ends in "grp", the combo
                // stays unbound.
                if (c.ColumnName.ToLower().EndsWith("grp"))
                {
                    this.BindThis(this.cmbGRP, "SelectedValue", dt, c.ColumnName);
                    break;
                }
            }
            base.DoDatabindings(dt);
        }

        /// <summary>
        /// Naplní seznam syntetických skupin (kod, "značka  (popis)") z modulu číselníku SPP.
        /// </summary>
        public void NactiGRP()
        {
            DataTable grp = ((ImodulCiselnikSPP)this.modulCiselnik).VratSPP_GRP();
            // A null result leaves the combo's current list unchanged.
            if (grp == null)
                return;
            // The displayed text comes from the second column by position, whatever its name, so
            // the table needs at least two columns as well as one named "kod".
            this.cmbGRP.DisplayMember = grp.Columns[1].ColumnName;
            this.cmbGRP.ValueMember = "kod";
            this.cmbGRP.DataSource = grp;
        }

    }
}
