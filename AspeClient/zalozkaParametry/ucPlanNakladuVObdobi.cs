/*
 * Collects report parameters: a month range and a set of checked nodes in a cost tree. On Load it
 * builds the tree from the variant's data, flattens it into Nodes, and fills both month lists with
 * the current culture's month names, defaulting to the current month and year. Change handlers
 * keep Od and Do as yyyymm integers. DejParametry turns these values into a one-row table, and the
 * bulk-check buttons detach the AfterCheck cascade while they toggle nodes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.CombaPKVaSR;
using AspeClient.SdileneCtrls.Expander;
using AspeSdilene.Enums;
using AspeServer.Interface;
using WpfAspeControls.GanttChart;

namespace AspeClient.zalozkaParametry
{
    public class ucPlanNakladuVObdobi : UserControl, IParametrySestavy
    {

        #region private promenne

        private Panel panel3;
        private Label cislo_sestavy;
        private AspePanel aspePanel1;
        private Button button3;
        private Button button2;
        private Button button1;
        private PKVStromRO strom;
        private Label label2;
        private Label label1;
        private ComboBox cbMonthTo;
        private ComboBox cbMonthBy;
        private NumericUpDown nudYearTo;
        private NumericUpDown nudYearBy;
        private IPrvek prvek;
        private Container components;

        #endregion

        #region construktor



        /// <summary>
        /// Nodes is created in init before Load runs; Varianta must be set before Load, because
        /// createTree reads from it.
        /// </summary>
        public ucPlanNakladuVObdobi(Node uzel, IVarianta varianta)
        {
            InitializeComponent();
            init();

            Uzel = uzel;
            Varianta = varianta;
        }

        private void init()
        {
            Nodes = new List<TreeNode>();
        }

        #endregion

        #region Properties

        private List<TreeNode> Nodes { get; set; }
        private Node Uzel { get; set; }
        private IVarianta Varianta { get; set; }
        /// <summary>
        /// yyyymm values; they stay 0 until a month or year handler fires.
        /// </summary>
        private int Od { get; set; }
        private int Do { get; set; }
        private List<int> BinListPKV { get; set; }

        #endregion

        #region Metody

        /// <summary>
        /// Builds a pre-order list in which each node appears exactly once, because the recursive
        /// call adds the inner node itself first. Only a call on a level-0 node clears the list, so
        /// a deeper start appends.
        /// </summary>
        private void getAllNodes(TreeNode parent)
        {
            if (parent.Level == 0)
            {
                Nodes.Clear();
            }
            Nodes.Add(parent);
            foreach (TreeNode node in parent.Nodes)
            {
                if (node.Nodes.Count > 0)
                {
                    getAllNodes(node);
                }
                else
                {
                    Nodes.Add(node);
                }
            }
        }


        private void createTree()
        {
            DataTable dt = Varianta.VratUdajeStromKV0(1);
            strom.VytvorStrom(dt, 0);
            strom.ExpandAll();

            // Only TopNode and its descendants are gathered, so no other root-level nodes are in
            // Nodes.
            getAllNodes(strom.TopNode);
        }

        private void checkAll()
        {
            // Nodes already holds every node, so the cascade from strom_AfterCheck would only
            // repeat the same assignments per parent.
            strom.AfterCheck -= new TreeViewEventHandler(strom_AfterCheck);
            Nodes.ForEach(X => X.Checked = true);
            strom.AfterCheck += new TreeViewEventHandler(strom_AfterCheck);
        }

        private void unCheckAll()
        {
            strom.AfterCheck -= new TreeViewEventHandler(strom_AfterCheck);
            Nodes.ForEach(X => X.Checked = false);
            strom.AfterCheck += new TreeViewEventHandler(strom_AfterCheck);
        }

        private void checkInverse()
        {
            strom.AfterCheck -= new TreeViewEventHandler(strom_AfterCheck);
            // Here the cascade would matter: it would overwrite each child with its parent's new
            // state and undo the inversion of the children.
            Nodes.ForEach(X => X.Checked = !X.Checked);
            strom.AfterCheck += new TreeViewEventHandler(strom_AfterCheck);
        }

        /// <summary>
        /// Copies the parent's state to every descendant, depth-first.
        /// </summary>
        private void checkChildren(TreeNode parent)
        {
            foreach (TreeNode node in parent.Nodes)
            {
                node.Checked = parent.Checked;
                if (node.Nodes.Count > 0)
                {
                    checkChildren(node);
                }
            }
        }

        /// <summary>
        /// Example: month 3 and year 2024 give "2024" + "03", which is 202403. With no month
        /// selected, SelectedIndex -1 becomes month 0, giving 202400.
        /// </summary>
        private int getDate(int month, decimal year)
        {
            string m = month < 10 ? "0" + month : month.ToString(); ;
            return int.Parse(year.ToString() + m);
        }

        private void setBinListPKV()
        {
            BinListPKV = new List<int>();
            DataTable dataTable = strom.dt;
            foreach (var item in Nodes)
            {
                if (item.Checked)
                {
                    // Every checked node must carry a DataRow in Tag with an integer k_typ_pkv
                    // column, or the cast throws.
                    BinListPKV.Add((int)((DataRow)item.Tag)["k_typ_pkv"]);
                }
            }
        }

        #endregion

        #region Evnety
        private void ucPlanNakladuVObdobi_Load(object sender, EventArgs e)
        {
            createTree();

            string[] months = CultureInfo.CurrentCulture.DateTimeFormat.MonthNames;
            cbMonthBy.Items.AddRange(months);
            // MonthNames has a 13th empty entry; removing it makes index + 1 equal the month
            // number.
            cbMonthBy.Items.Remove("");

            cbMonthTo.Items.AddRange(months);
            cbMonthTo.Items.Remove("");

            cbMonthBy.SelectedItem = cbMonthBy.Items[DateTime.Now.Month - 1];
            // Both lists hold the same strings, so an item taken from cbMonthBy selects the
            // matching month in cbMonthTo.
            cbMonthTo.SelectedItem = cbMonthBy.Items[DateTime.Now.Month - 1];

            // The years are set after the months so the ValueChanged handlers recompute Od and Do
            // with both parts current. The month handlers ran while the years were still 1990.
            nudYearBy.Value = DateTime.Now.Year;
            nudYearTo.Value = DateTime.Now.Year;
        }

        private void strom_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Leaf changes do not cascade.
            if (e.Node.Nodes.Count > 0)
            {
                checkChildren(e.Node);
            }
        }

        /// <summary>
        /// Serves both cbMonthTo and nudYearTo, so a change to either part recomputes Do.
        /// </summary>
        private void DateTimeDo_ValueChanged(object sender, EventArgs e)
        {
            Do = getDate(cbMonthTo.SelectedIndex + 1, nudYearTo.Value);
        }

        private void DateTimeOd_ValueChanged(object sender, EventArgs e)
        {
            Od = getDate(cbMonthBy.SelectedIndex + 1, nudYearBy.Value);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            checkAll();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            unCheckAll();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            checkInverse();
        }
        #endregion

        #region IParametrySetstavy Members

        public IPrvek VratPrvek
        {
            get { return prvek; }
        }

        public Control GetOptionalTab()
        {
            return null;
        }

        public DataTable DejParametry()
        {
            return NaplnTabulku();
        }

        #endregion

        private DataTable NaplnTabulku()
        {
            DataTable tab = new DataTable("Parametry");
            tab.Columns.Add("od", typeof(int));
            tab.Columns.Add("do", typeof(int));
            tab.Columns.Add("k_uzel", typeof(int));
            // Holds the int[] of checked k_typ_pkv codes as a single cell.
            tab.Columns.Add("sezn_k_typ_pkv", typeof(object));
            tab.Columns.Add("typ_uzlu", typeof(int));

            setBinListPKV();

            int typUzlu = 0;
            var kUzel = Uzel.Kod;
            Node uzel = Uzel;
            // For a variant node the type test uses its parent, but k_uzel still starts as the
            // variant's own code.
            if (uzel.TypUzlu == TYP_UZLU.VARIANTA)
            {
                uzel = uzel.Parent;
            }
            if (uzel.TypUzlu != TYP_UZLU.ROZPOCET)
            {
                // Any node type other than ROZPOCET gives typ_uzlu 1 with Uzel.Kod; a ROZPOCET
                // gives typ_uzlu 0 with Varianta.KodVety.
                typUzlu = 1;
            }
            else
            {
                kUzel = Varianta.KodVety;
            }
            tab.Rows.Add(Od, Do, kUzel, BinListPKV.ToArray(), typUzlu);
            return tab;

        }

        /// <summary>
        /// Printing is always allowed, so Od and Do are passed on without being compared here.
        /// </summary>
        public bool PovolTisk()
        {
            return true;
        }

        public string TextChyby { get { return "strRozsahDatumu"; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Both year boxes are limited to 1990–2099, and each month/year pair shares one handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ucPlanNakladuVObdobi));
            this.panel3 = new Panel();
            this.strom = new PKVStromRO();
            this.aspePanel1 = new AspePanel();
            this.nudYearTo = new NumericUpDown();
            this.nudYearBy = new NumericUpDown();
            this.cbMonthTo = new ComboBox();
            this.cbMonthBy = new ComboBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.button3 = new Button();
            this.button2 = new Button();
            this.button1 = new Button();
            this.cislo_sestavy = new Label();
            this.panel3.SuspendLayout();
            this.aspePanel1.SuspendLayout();
            ((ISupportInitialize)(this.nudYearTo)).BeginInit();
            ((ISupportInitialize)(this.nudYearBy)).BeginInit();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.Transparent;
            this.panel3.Controls.Add(this.strom);
            this.panel3.Controls.Add(this.aspePanel1);
            this.panel3.Controls.Add(this.button3);
            this.panel3.Controls.Add(this.button2);
            this.panel3.Controls.Add(this.button1);
            this.panel3.Controls.Add(this.cislo_sestavy);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // strom
            // 
            this.strom.CheckBoxes = true;
            this.strom.f_enabled_test_typ_vypoctu = true;
            this.strom.FullRowSelect = true;
            this.strom.HideSelection = false;
            this.strom.ImgIndexes = null;
            resources.ApplyResources(this.strom, "strom");
            this.strom.Name = "strom";
            this.strom.AfterCheck += new TreeViewEventHandler(this.strom_AfterCheck);
            // 
            // aspePanel1
            // 
            this.aspePanel1.BackColor = Color.White;
            this.aspePanel1.Controls.Add(this.nudYearTo);
            this.aspePanel1.Controls.Add(this.nudYearBy);
            this.aspePanel1.Controls.Add(this.cbMonthTo);
            this.aspePanel1.Controls.Add(this.cbMonthBy);
            this.aspePanel1.Controls.Add(this.label2);
            this.aspePanel1.Controls.Add(this.label1);
            resources.ApplyResources(this.aspePanel1, "aspePanel1");
            this.aspePanel1.HeaderHeight = 24;
            this.aspePanel1.HomeLocation = new Point(9, 361);
            this.aspePanel1.HotTrackStyle = HotTrackStyle.None;
            this.aspePanel1.Name = "aspePanel1";
            // 
            // nudYearTo
            // 
            resources.ApplyResources(this.nudYearTo, "nudYearTo");
            this.nudYearTo.Maximum = new decimal(new int[] { 2099, 0, 0, 0 });
            this.nudYearTo.Minimum = new decimal(new int[] { 1990, 0, 0, 0 });
            this.nudYearTo.Name = "nudYearTo";
            this.nudYearTo.Tag = "";
            this.nudYearTo.Value = new decimal(new int[] { 1990, 0, 0, 0 });
            this.nudYearTo.ValueChanged += new EventHandler(this.DateTimeDo_ValueChanged);
            // 
            // nudYearBy
            // 
            resources.ApplyResources(this.nudYearBy, "nudYearBy");
            this.nudYearBy.Maximum = new decimal(new int[] { 2099, 0, 0, 0 });
            this.nudYearBy.Minimum = new decimal(new int[] { 1990, 0, 0, 0 });
            this.nudYearBy.Name = "nudYearBy";
            this.nudYearBy.Tag = "";
            this.nudYearBy.Value = new decimal(new int[] { 1990, 0, 0, 0 });
            this.nudYearBy.ValueChanged += new EventHandler(this.DateTimeOd_ValueChanged);
            // 
            // cbMonthTo
            // 
            this.cbMonthTo.FormattingEnabled = true;
            resources.ApplyResources(this.cbMonthTo, "cbMonthTo");
            this.cbMonthTo.Name = "cbMonthTo";
            this.cbMonthTo.Tag = "";
            this.cbMonthTo.SelectedIndexChanged += new EventHandler(this.DateTimeDo_ValueChanged);
            // 
            // cbMonthBy
            // 
            this.cbMonthBy.FormattingEnabled = true;
            resources.ApplyResources(this.cbMonthBy, "cbMonthBy");
            this.cbMonthBy.Name = "cbMonthBy";
            this.cbMonthBy.Tag = " ";
            this.cbMonthBy.SelectedIndexChanged += new EventHandler(this.DateTimeOd_ValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = Color.FromArgb(192, 0, 0);
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucPlanNakladuVObdobi
            // 
            this.Controls.Add(this.panel3);
            this.Name = "ucPlanNakladuVObdobi";
            resources.ApplyResources(this, "$this");
            this.Load += new EventHandler(this.ucPlanNakladuVObdobi_Load);
            this.panel3.ResumeLayout(false);
            this.aspePanel1.ResumeLayout(false);
            this.aspePanel1.PerformLayout();
            ((ISupportInitialize)(this.nudYearTo)).EndInit();
            ((ISupportInitialize)(this.nudYearBy)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
