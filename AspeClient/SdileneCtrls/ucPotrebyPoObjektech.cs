/*
 * Collects report parameters from a ucObecnyStromKV tree hosted in panel1, a decimal-places
 * spinner and a radio pair, and returns them as a one-row "Parametry" table. The constructor
 * builds the tree only at run time and sets typUzlu from the node type of prvek. The host must
 * call PovolTisk first: it copies the tree's selection into the parametryTab field and refuses an
 * empty one. DejParametry then joins that selection with the spinner, the radio choice and
 * typUzlu. TextChyby returns one fixed resource key.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.Expander;

using AspeServer.Interface;
using AspeSdilene;
using AspeServer.Interface;

using AspeSdilene.Enums;

namespace AspeClient.SdileneCtrls
{
    /// <summary>
    /// Položky pro sestavu odhad s výkazem výměr
    /// </summary>
    [Modify("AB", "27.10.2004", TypUpravy.Vytvoreni,
     Popis = "zalozka parametry - Potreby po objektech")]
    public class ucPotrebyPoObjektech : System.Windows.Forms.UserControl, IParametrySestavy
    {
        #region Promene

        /// <summary>
        /// Created only in MyInit, so it stays null at design time; PovolTisk is the only reader.
        /// </summary>
        ucObecnyStromKV strom;
        /// <summary>
        /// Set by PovolTisk. DejParametry reads Rows[0] from it, so PovolTisk has to run first.
        /// </summary>
        DataTable parametryTab;
        private Panel panel2;
        Panel panel1;
        /// <summary>
        /// Holds radioButton13 and radioButton14, whose choice becomes Kumulovat_podle.
        /// </summary>
        private AspePanel groupBox1;
        private AspeRadioButton radioButton13;
        private AspeRadioButton radioButton14;
        private Label label3;
        /// <summary>
        /// Designer maximum and start value are both 6; its value becomes Kalkulace_des_mista.
        /// </summary>
        private NumericUpDown numericUpDown2;
        private Label cislo_sestavy;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Never assigned in this class, so VratPrvek returns null.
        /// </summary>
        IPrvek prvek;

        /// <summary>
        /// Starts at 2; objektNeboRozpocet lowers it to 1 for an object node or an SG node that has
        /// SG children.
        /// </summary>
        int typUzlu = 2;

        #endregion

        #region Inicializace

        public ucPotrebyPoObjektech(IPrvek prvek)
        {
            InitializeComponent();

            // Skipped at design time, when no real prvek is available.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                MyInit(prvek);
            }
        }

        #endregion

        #region IParametrySestavy Members

        public System.Windows.Forms.Control GetOptionalTab()
        {
            return null;
        }

        public IPrvek VratPrvek
        {
            get
            {
                return prvek;
            }
        }
        #endregion

        /// <summary>
        /// Builds the tree first and then classifies prvek, so typUzlu is fixed once per control.
        /// </summary>
        private void MyInit(IPrvek prvek)
        {
            // Unlike ItemsKVControl, passes false, so selection is not allowed on nodes.
            strom = new ucObecnyStromKV(prvek, false, 1, 1);
            Control UserControl = strom;

            panel1.Controls.Clear();
            if (UserControl != null)
            {
                panel1.Controls.Add(UserControl);
                UserControl.Location = new Point(0, 0);
                UserControl.Dock = DockStyle.Fill;
            }

            // Must run after the tree is built; it reads prvek, so a null prvek throws here.
            objektNeboRozpocet(prvek);
        }

        private void objektNeboRozpocet(IPrvek prvek)
        {
            // An OBJEKT node sets 1. Any other type keeps 2, except the SG case below, e.g. a leaf
            // node.
            if (prvek.TypPrvku == TYP_UZLU.OBJEKT)// jsem na objektu
            {
                typUzlu = 1;
            }
            else if (prvek.TypPrvku == TYP_UZLU.SG && prvek.CreateChildIterator(TYP_UZLU.SG).Reset() != null)
            {
                // Also 1 when prvek is SG and Reset on its SG child iterator returns non-null.
                typUzlu = 1;
            }
        }

        #region Destroy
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
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AspeClient.SdileneCtrls.ucPotrebyPoObjektech));
            this.panel2 = new System.Windows.Forms.Panel();
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton14 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton13 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.numericUpDown2);
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Name = "panel2";
            // 
            // numericUpDown2
            // 
            resources.ApplyResources(this.numericUpDown2, "numericUpDown2");
            this.numericUpDown2.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.radioButton14);
            this.groupBox1.Controls.Add(this.radioButton13);
            this.groupBox1.HeaderHeight = 24;
            this.groupBox1.HomeLocation = new System.Drawing.Point(262, 0);
            this.groupBox1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.HeaderOnly;
            this.groupBox1.Name = "groupBox1";
            // 
            // radioButton14
            // 
            resources.ApplyResources(this.radioButton14, "radioButton14");
            this.radioButton14.Name = "radioButton14";
            // 
            // radioButton13
            // 
            resources.ApplyResources(this.radioButton13, "radioButton13");
            this.radioButton13.Checked = true;
            this.radioButton13.Name = "radioButton13";
            this.radioButton13.TabStop = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucPotrebyPoObjektech
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Name = "ucPotrebyPoObjektech";
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        public DataTable DejParametry()
        {
            // The local name hides the field; the field keeps the tree selection copied from
            // PovolTisk.
            DataTable parametryTab;
            DataRow radek_parametry;

            // Builds a new table on every call, so the caller may keep or change the result
            // without affecting later calls.
            parametryTab = new DataTable("Parametry");
            parametryTab.Columns.Add("Zvoleno", typeof(int[]));
            parametryTab.Columns.Add("Kumulovat_podle", typeof(int));
            parametryTab.Columns.Add("Typ_uzlu", typeof(int));
            parametryTab.Columns.Add("Kalkulace_des_mista", typeof(int));

            // NewRow only gives the row this table's schema; it becomes Rows[0] at the Add below.
            radek_parametry = parametryTab.NewRow();
            // A decimal from a control capped at 0..6 goes into an int column; the DataTable
            // converts it, e.g. 6m becomes 6.
            radek_parametry["Kalkulace_des_mista"] = numericUpDown2.Value;
            radek_parametry["Zvoleno"] = this.parametryTab.Rows[0]["Zvoleno"];
            // 0 when radioButton13 (the designer default) is checked, otherwise 1.
            radek_parametry["Kumulovat_podle"] = this.radioButton13.Checked ? 0 : 1;
            // Reflects the prvek given to the constructor, not the nodes currently picked in the
            // tree.
            radek_parametry["Typ_uzlu"] = typUzlu;

            parametryTab.Rows.Add(radek_parametry);
            return parametryTab;
        }

        public bool PovolTisk()
        {
            // Overwrites the field on each call, so DejParametry uses the selection as of the last
            // PovolTisk. Picking 3 items gives an array of length 3 and true; picking none gives
            // length 0 and false.
            parametryTab = strom.DejParametry();
            // Unlike ItemsKVControl, there is no upper limit here; only an empty selection is
            // refused.
            if (((int[])this.parametryTab.Rows[0]["Zvoleno"]).Length == 0)
            {
                return false;
            }

            return true;
        }
        public string TextChyby
        {
            // Empty selection is the only refusal, so one key covers every false result of
            // PovolTisk.
            get { return "strZadnyPKV"; }
        }

    }
}
