/*
 * Lets the user pick change groups for a report and turns the choice into report parameters. The
 * grid is bound to the first table of the given DataSet, and only the vyber, znacka and cesta
 * columns are shown. Three buttons set, clear or invert vyber on every row, and DejParametry
 * collects the kod of each selected row into a one-row parameter table. The buttons and
 * DejParametry read dsDodatky, which only the constructors that take a DataSet assign.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace AspeClient.zalozkaParametry.Modul_03_Stavba
{
    public class ucPrehledSkupinZmen : Tools.AspeBaseControl, SdileneCtrls.IParametrySestavy
    {
        /// <summary>
        /// Holds the selection state in the vyber column of its first table; the grid edits these
        /// rows directly.
        /// </summary>
        private DataSet dsDodatky;
        private AspeServer.Interface.IPrvek prvek;
        private IContainer components;
        private Label cislo_sestavy;
        private C1.Win.C1FlexGrid.C1FlexGrid dataGrid1;
        public Button button3;
        public Button button2;
        public Button button1;
        private SdileneCtrls.Expander.AspePanel groupBox3;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBrazeniZBV;
        /// <summary>
        /// The default report number shown in the label; the two-argument constructor replaces it.
        /// </summary>
        private string cislo = "3.15.1";
        public ucPrehledSkupinZmen()
        {
            InitializeComponent();
            NastavCisloSestavy();
        }
        public ucPrehledSkupinZmen(DataSet _dsDodatky, string _cislosestavy)

        {
            InitializeComponent();

            // This must come before Nastaveni, because NastavCisloSestavy copies cislo into the
            // label there.
            cislo = _cislosestavy;
            Nastaveni(_dsDodatky);
        }
        public ucPrehledSkupinZmen(DataSet _dsDodatky)
        {
            InitializeComponent();

            Nastaveni(_dsDodatky);
        }
        void Nastaveni(DataSet _dsDodatky)
        {
            NastavCisloSestavy();
            dsDodatky = _dsDodatky;
           
                dataGrid1.DataSource = dsDodatky.Tables[0];
            
           
            // Hides the grid's fixed first column.
            dataGrid1.Cols[0].Visible = false;
            #region sloupce gridu
            // Every column except the three named ones is hidden, so kod stays in the data without
            // being shown. Only vyber can be edited.
            foreach (C1.Win.C1FlexGrid.Column aColumn in dataGrid1.Cols)
            {
                if (aColumn.Name.ToString() == "vyber" || aColumn.Name.ToString() == "znacka" || aColumn.Name.ToString() == "cesta")
                {
                    if (aColumn.Name.ToString() == "vyber")
                    {
                        aColumn.Caption = "Vybráno";
                        aColumn.Width = 50;
                    }
                    if (aColumn.Name.ToString() == "znacka")
                    {
                        aColumn.Caption = "Značka ZBV";
                        aColumn.AllowEditing = false;
                        aColumn.Width = 120;
                    }
                    if (aColumn.Name.ToString() == "cesta")
                    {
                        aColumn.Caption = "Objekt ZBV";
                        aColumn.AllowEditing = false;
                        aColumn.Width = 160;
                    }
                }
                else
                {
                    aColumn.Visible = false;
                }
            }
            #endregion
            // DejParametry uses the same IBR test, so the checkbox is read only when it is
            // visible.
            chBrazeniZBV.Visible = Tools.SdileneObjekty.ModulASPESpravce.IBR;          
        }
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ucPrehledSkupinZmen));
            cislo_sestavy = new Label();
            dataGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            button3 = new Button();
            button2 = new Button();
            button1 = new Button();
            groupBox3 = new SdileneCtrls.Expander.AspePanel();
            chBrazeniZBV = new SdileneCtrls.TextBoxs.AspeCheckBox();
            ((ISupportInitialize)errorProvider).BeginInit();
            ((ISupportInitialize)dataGrid1).BeginInit();
            groupBox3.SuspendLayout();
            SuspendLayout();
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(cislo_sestavy, "cislo_sestavy");
            cislo_sestavy.ForeColor = Color.FromArgb(192, 0, 0);
            cislo_sestavy.Name = "cislo_sestavy";
            toolTip.SetToolTipTitle(cislo_sestavy, resources.GetString("cislo_sestavy.ToolTipTitle"));
            // 
            // dataGrid1
            // 
            resources.ApplyResources(dataGrid1, "dataGrid1");
            dataGrid1.BackColor = SystemColors.Window;
            dataGrid1.Name = "dataGrid1";
            helpProvider.SetShowHelp(dataGrid1, (bool)resources.GetObject("dataGrid1.ShowHelp"));
            dataGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("dataGrid1.Styles"));
            toolTip.SetToolTipTitle(dataGrid1, resources.GetString("dataGrid1.ToolTipTitle"));
            // 
            // button3
            // 
            resources.ApplyResources(button3, "button3");
            button3.Name = "button3";
            toolTip.SetToolTipTitle(button3, resources.GetString("button3.ToolTipTitle"));
            button3.Click += new EventHandler(btnInverze_Click);
            // 
            // button2
            // 
            resources.ApplyResources(button2, "button2");
            button2.Name = "button2";
            toolTip.SetToolTipTitle(button2, resources.GetString("button2.ToolTipTitle"));
            button2.Click += new EventHandler(btnNic_Click);
            // 
            // button1
            // 
            resources.ApplyResources(button1, "button1");
            button1.Name = "button1";
            toolTip.SetToolTipTitle(button1, resources.GetString("button1.ToolTipTitle"));
            button1.Click += new EventHandler(btnVsechno_Click);
            // 
            // groupBox3
            // 
            resources.ApplyResources(groupBox3, "groupBox3");
            groupBox3.BackColor = Color.White;
            groupBox3.Controls.Add(button3);
            groupBox3.Controls.Add(dataGrid1);
            groupBox3.Controls.Add(button2);
            groupBox3.Controls.Add(button1);
            groupBox3.HeaderHeight = 24;
            groupBox3.HomeLocation = new Point(3, 3);
            groupBox3.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            groupBox3.Name = "groupBox3";
            helpProvider.SetShowHelp(groupBox3, (bool)resources.GetObject("groupBox3.ShowHelp"));
            toolTip.SetToolTipTitle(groupBox3, resources.GetString("groupBox3.ToolTipTitle"));
            // 
            // chBrazeniZBV
            // 
            resources.ApplyResources(chBrazeniZBV, "chBrazeniZBV");
            chBrazeniZBV.Name = "chBrazeniZBV";
            chBrazeniZBV.Tag = "";
            toolTip.SetToolTipTitle(chBrazeniZBV, resources.GetString("chBrazeniZBV.ToolTipTitle"));
            chBrazeniZBV.UseVisualStyleBackColor = true;
            // 
            // ucPrehledSkupinZmen
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(chBrazeniZBV);
            Controls.Add(groupBox3);
            Controls.Add(cislo_sestavy);
            Name = "ucPrehledSkupinZmen";
            toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((ISupportInitialize)errorProvider).EndInit();
            ((ISupportInitialize)dataGrid1).EndInit();
            groupBox3.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
        public Control GetOptionalTab()
        {
            // Returns a new optional tab each call, with its label and combo box moved to fixed
            // positions.
            return new ZalozkaVolitelne.Volitelne { label1 = { Location = new System.Drawing.Point(184, 16) }, comboBox1 = { Location = new System.Drawing.Point(184, 33) } };
        }
        public AspeServer.Interface.IPrvek VratPrvek { get { return null; } }
        public DataTable DejParametry()
        {
            DataTable aDtParametry = new DataTable("Parametry");
            aDtParametry.Columns.Add("Dodatky", typeof(object));
            aDtParametry.Columns.Add("Typ_sestavy", typeof(int));
            aDtParametry.Columns.Add("Priloha11", typeof(int));
            aDtParametry.Columns.Add("TridDleZBV", typeof(bool));
            DataRow aDrParametry = aDtParametry.NewRow();
            aDtParametry.Rows.Add(aDrParametry);
           
            ArrayList aAlDodatek = new ArrayList();
           
            // The report type is always 11 for this panel.
            aDrParametry["Typ_sestavy"] = 11;
            foreach (DataRow aRow in dsDodatky.Tables[0].Rows)
            {
                if (Convert.ToBoolean(aRow["vyber"]))
                {
                    // The cast is an unboxing, so the kod column must hold int values. For
                    // example, rows with kod 4, 7 and 9 where only 4 and 9 are selected give the
                    // list [4, 9].
                    aAlDodatek.Add((int)aRow["kod"]);
                }
            }
            // The list goes into an object column and is empty when nothing is selected.
            aDrParametry["Dodatky"] = aAlDodatek;
            if(Tools.SdileneObjekty.ModulASPESpravce.IBR)
            {
                aDrParametry["TridDleZBV"] = chBrazeniZBV.Checked;
            }
            else
            {
                // Without IBR the sort-by-change flag is always false, whatever the hidden
                // checkbox holds.
                aDrParametry["TridDleZBV"] = false;
            }
            aDrParametry["Priloha11"] = 1;
            return aDtParametry;
        }
        public bool PovolTisk()
        {
            // Printing is always allowed here, even when no group is selected.
            return true;
        }

        public string TextChyby
        {
            get { return "strNejsouParametry"; }
        }

        private void NastavCisloSestavy()
        {
            cislo_sestavy.Text = cislo;
        }
        #region vyber skupin
        private void btnVsechno_Click(object sender, System.EventArgs e)
        {
            foreach (DataRow aRow in dsDodatky.Tables[0].Rows)
            {
                aRow["vyber"] = true;
            }
        }
        private void btnNic_Click(object sender, System.EventArgs e)
        {
            foreach(DataRow aRow in dsDodatky.Tables[0].Rows)
            {
                aRow["vyber"] = false;
            }
        }
        private void btnInverze_Click(object sender, System.EventArgs e)
        {
            foreach (DataRow aRow in dsDodatky.Tables[0].Rows)
            {
                // Flips each row's flag, so a row with true becomes false and a row with false
                // becomes true.
                aRow["vyber"] = !Convert.ToBoolean(aRow["vyber"]);
            }
        }
        #endregion
        #region Uvolnenix
        /// <summary>
        /// Uvolni nepouzite prostredky.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            // Only managed components are released, and only when Dispose is called explicitly
            // rather than from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
