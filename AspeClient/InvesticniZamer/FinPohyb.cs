/*
 * A WinForms control that shows and edits one expense or income node of an investment plan, or a
 * group of such nodes. NastavArgumenty is the entry point. It gets the server interfaces through
 * VratRozhrani and loads the node's row into the shared DataSet data, also publishing a copy to
 * modulIZControl.FinPohybDS. It then chooses which group boxes are visible and binds the controls
 * through NastavDataBindings. UlozZmeny depends on the CurrencyManager that binding sets: it
 * commits pending edits, then either creates the record when its kod is null or saves the changes
 * and reloads. The fields kodPohybu and typ remember the displayed node, so selecting the same
 * node again skips reloading unless modulIZControl.force was set. Event handlers adapt the date
 * and interval controls to the movement type and show an icon when the start date is after the end
 * date.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using AspeSdilene;
using AspeSdilene.Enums;
using AspeClient.SdileneCtrls.MR;

using AspeServer.Interface;
using AspeClient.Tools;                          
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.C1Ex;

using C1.Win.C1Command;
using C1.Win.C1Input;

namespace AspeClient.InvesticniZamer
{
    public class FinPohyb : AspeClient.Tools.AspeBaseControl
    {
        /// <summary>
        /// Assigned in NastavDataBindings from the BindingContext of data and jmenoTabulky;
        /// UlozZmeny calls EndCurrentEdit on it, so binding must have run before saving.
        /// </summary>
        protected CurrencyManager myCM;

        /// <summary>
        /// Type of the node currently shown; 0 together with a negative kodPohybu selects the
        /// read-only sum view of a group that has no record.
        /// </summary>
        public TYP_UZLU typ = 0;
        /// <summary>
        /// Set to "i_vydaje" or "i_prijmy" and used as the data member in every binding path; it
        /// stays unchanged for any other node type.
        /// </summary>
        string jmenoTabulky;
        /// <summary>
        /// Read from the skupina column after loading; any nonzero value hides the function box and
        /// shows the valuation box.
        /// </summary>
        public int skupina;      // 0-nejedna se o skupinu, 1- jedna se o skupinu uzlu
        bool ukazFunkce;   // slouzi pro zviditelneni pri migracni skupiny uzlu 

        /// <summary>
        /// A value of -1 means nothing is loaded yet. VratRozhrani fetches pohyb only when
        /// kodPohybu is greater than 0.
        /// </summary>
        private int kodZakazky = -1;
        private int kodInvZameru = -1;
        private int kodPohybu = -1;

        ImodulInvesticniZamer modulInvesticniZamer;
        IInvZamer invZamer;
        IFinancniPohyb pohyb;

        /// <summary>
        /// A single table whose first row is the edited node; a DBNull kod in that row marks a
        /// record not yet stored.
        /// </summary>
        public DataSet data;
        private GroupBox groupBoxPohyb;
        private C1ExTextBox c1TextBoxOhodnoceni;

        private System.ComponentModel.Container components;

        public FinPohyb()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Clearing the remembered node makes the next NastavArgumenty call treat any node as
        /// different, so it reloads.
        /// </summary>
        public void ResetArgumentu()
        {
            this.kodPohybu = -1;
            this.typ = 0;
        }

        public void NastavArgumenty(TYP_UZLU typ, int kodZakazky, int kodInvZameru, int kodPohybu)
        {
            // kvuli zmene skupiny - na true, kdyz jsme do teto fce vstupovali s forcem
            bool changeDecimal = modulIZControl.force;
            modulIZControl.force = false;

            // Called first so that invZamer and pohyb match the new arguments before any branch
            // uses them.
            VratRozhrani(typ, kodZakazky, kodInvZameru, kodPohybu);

            if (kodPohybu < 0 && typ == 0)
            {
                this.kodPohybu = kodPohybu;
                this.typ = typ;

                c1TextBoxCena1.ReadOnly = false;

                // ReadOnly is lifted only around the assignment of the sum taken from invZamer.
                c1TextBoxCena1.Value = invZamer.VratSoucetNeexistujiciSkupiny(kodPohybu);

                c1TextBoxCena1.ReadOnly = true;

                groupBoxCena1.Visible = true;
                groupBoxPohyb.Visible = false;
                groupBoxCena.Visible = false;
                groupBoxFunkce.Visible = false;
            }
            // Pokud byl vybrany jiny uzel
            else if ((this.kodPohybu != kodPohybu || this.typ != typ) || (changeDecimal))
            {
                if (typ == TYP_UZLU.TYP_UZLU_VYDAJ) 
                    jmenoTabulky = "i_vydaje";
                else if (typ == TYP_UZLU.TYP_UZLU_PRIJEM) 
                    jmenoTabulky = "i_prijmy";

                this.kodZakazky = kodZakazky;
                this.kodInvZameru = kodInvZameru;

                // Jestlize jsou do organizacni jednotky (co projekt) vnoreny jine nebo se jedna o jiny typ uzlu
                if (data == null || ( data != null && data.Tables[0].Rows.Count == 0) ||
                    (data != null && data.Tables[0].Rows[0]["kod"] != DBNull.Value) ||
                    (data != null && data.Tables[0].Rows[0]["kod"] != DBNull.Value && typ != this.typ) ||
                    (data != null && data.Tables[0].Rows[0]["kod"] != DBNull.Value && kodPohybu != this.kodPohybu)) 
                {
                    // The type column is typ_prijem or typ_vydaj according to the node type;
                    // NastavDataBindings picks the same name for the combo box binding.
                    data = pohyb.VratVlastnosti(new string[] {"kod",
                                                        "znacka", 
                                                        "nazev", 
                                                        (typ==TYP_UZLU.TYP_UZLU_PRIJEM)?"typ_prijem":"typ_vydaj",
                                                        "zahajeni", 
                                                        "dokonceni",
                                                        "typ_interval",
                                                        "cena", 
                                                        "razitko",
                                                        "skupina"});

                    modulIZControl.FinPohybDS = data.Copy();
                }

                // The node is remembered only after loading, so the comparisons above see the
                // previous node.
                this.kodPohybu = kodPohybu;
                this.typ = typ;
 
                skupina = Convert.ToInt32(data.Tables[0].Rows[0]["skupina"]);

                if (data != null)
                {
                    // UpravGroupBoxy expects true for a node that is not a group, hence the
                    // inverted skupina test.
                    UpravGroupBoxy(typ, (skupina != 0 ? false : true)); //pokud se nejedna o skupinu
                    UpravObsahComboBoxTyp(typ);
                    // Binding reads groupBoxFunkce.Visible, which UpravGroupBoxy has just set, so
                    // this call must come after it.
                    NastavDataBindings(groupBoxFunkce.Visible);
                    
                    // For a group node the valuation box shows pohyb.cena read-only, or 0 when no
                    // pohyb was fetched.
                    if (skupina == 1) 
                    {
                        c1TextBoxOhodnoceni.ReadOnly = false;

                        if (pohyb == null)
                            c1TextBoxOhodnoceni.Value = 0;
                        else
                        c1TextBoxOhodnoceni.Value = pohyb.cena;
                        
                        //ochrana skupinoveho uzlu z moznosti zmeny
                        c1TextBoxOhodnoceni.ReadOnly = true;
                    }
                }
            }
            else
            {
                // Same node and no force: only the arguments are stored, so unsaved edits in data
                // stay as they are.
                this.kodPohybu = kodPohybu;
                this.typ = typ;
            }
        }

        /// <summary>
        /// Returns true only when something was written. Passing force skips the question;
        /// otherwise the change is saved only if the user answers Yes.
        /// </summary>
        public bool UlozZmeny(bool force)
        {
            if (data == null) return false;

            // Validate and EndCurrentEdit push values still held in the controls into data before
            // changes are checked.
            Validate();
            myCM.EndCurrentEdit();

            if (!SdileneObjekty.HasDSChanges(data))
                return false;

            DataSet changes = data.GetChanges();
            if (changes == null)
                return false;

            string message = StringResource.GetString("strSaveChanges");
            string caption = StringResource.GetString("strSaveFinanceMovement"); 
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            DialogResult result = DialogResult.Cancel;

            if (!force)
                result = MessageBox.Show(this, message, caption, buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
            
            //po rozsireni modulu o moznost tisku se tu dostane force a result neni differente do YES nebo NO
            if (force || (!force && result == DialogResult.Yes))
            {
                // A null kod means a new record. UlozZalozenouVetu returns the new code, which is
                // written to the row, kodPohybu and the selected tree node's Tag. VratRozhrani can
                // then fetch pohyb for it.
                if (changes.Tables[0].Rows[0]["kod"] == DBNull.Value)
                {
                    TreeNode tn = modulIZControl.treeViewStrom.SelectedNode;

                    tn.Tag = data.Tables[0].Rows[0]["kod"] = kodPohybu = modulInvesticniZamer.UlozZalozenouVetu(data);

                    VratRozhrani(typ, kodZakazky, kodInvZameru, kodPohybu);
                }
                else
                {
                    // For an existing record the changes are stored and the row is read back, so
                    // data matches what the server holds.
                    pohyb.UlozVlastnosti(changes);

                    data = pohyb.VratVlastnosti(new string[] {"kod",
                                                    "znacka", 
                                                    "nazev", 
                                                    (typ==TYP_UZLU.TYP_UZLU_PRIJEM)?"typ_prijem":"typ_vydaj",
                                                    "zahajeni", 
                                                    "dokonceni",
                                                    "typ_interval",
                                                    "cena", 
                                                    "razitko",
                                                    "skupina"});

                    modulIZControl.FinPohybDS = data.Copy();

                    //pri zmene skupiny zmena viditelnosti
                    ukazFunkce = !Convert.ToBoolean(data.Tables[0].Rows[0]["skupina"]);
                    NastavDataBindings(ukazFunkce);
                }

                // Tree text is built as mark and name with trailing whitespace trimmed, e.g. "A1
                // " and "Road" give "A1 - Road".
                modulIZControl.treeViewStrom.SelectedNode.Text = data.Tables[0].Rows[0]["znacka"].ToString().TrimEnd(null) 
                    + " - " + data.Tables[0].Rows[0]["nazev"].ToString().TrimEnd(null);

                // Accepting changes clears the pending state, so the next check finds nothing to
                // save. The graph is flagged for redraw.
                data.AcceptChanges();
                graf.prekresliGraf = true;
                return true;
            }

            // The answer was not Yes: a new record that was never stored loses its tree node, and
            // all edits are discarded.
            if (data.Tables[0].Rows[0]["kod"] == DBNull.Value) 
                modulIZControl.treeViewStrom.SelectedNode.Remove();

            data.RejectChanges();
            return false;
        }

        /// <summary>
        /// Refills the type combo with three localized labels for income or for expense, in the
        /// order single, continuous, repeating.
        /// </summary>
        public void UpravObsahComboBoxTyp(TYP_UZLU typ)
        {
            // Clearing the items drops the selection, so the index is saved here and restored
            // after the refill.
            int index = comboBoxTyp.SelectedIndex;

            comboBoxTyp.Items.Clear();


            if (typ == TYP_UZLU.TYP_UZLU_PRIJEM)
            {
                comboBoxTyp.Items.AddRange(new object[] {
                        StringResource.GetString("strSingleAcceptance"),
                        StringResource.GetString("strContinuousAcceptance"),
                        StringResource.GetString("strRepeatingAcceptance") });
            }
            else
            {
                comboBoxTyp.Items.AddRange(new object[] {
                        StringResource.GetString("strSingleExpense"),
                        StringResource.GetString("strContinuousExpense"),
                        StringResource.GetString("strRepeatingExpense") });
            }

            comboBoxTyp.SelectedIndex = index;
        }

        /// <summary>
        /// A true skupina argument means an ordinary node, which gets the function box and a title
        /// by type; false shows the valuation box with the group title. The sum box is always
        /// hidden here.
        /// </summary>
        public void UpravGroupBoxy(TYP_UZLU typ, bool skupina)
        {
            groupBoxCena1.Visible = false;
            groupBoxPohyb.Visible = true;

            if (skupina)
            {
                groupBoxCena.Visible = false;
                groupBoxFunkce.Visible = true;

                // Pokud je to uzel
                switch (typ)
                {
                    case TYP_UZLU.TYP_UZLU_VYDAJ:

                        groupBoxPohyb.Text = labelPohyb.Text = StringResource.GetString("strExpense");
                        break;

                    case TYP_UZLU.TYP_UZLU_PRIJEM:

                        groupBoxPohyb.Text = labelPohyb.Text = StringResource.GetString("strAcceptance");
                        break;
                }
            }
            else
            {
                groupBoxCena.Visible = true;
                groupBoxFunkce.Visible = false;
                groupBoxPohyb.Text = labelPohyb.Text = StringResource.GetString("strGroup");
            }
        }

        /// <summary>
        /// Returns the parent's code, or -1 when the parent is null or not a financial movement.
        /// </summary>
        public int VratKodPredchudce()
        {
            IFinancniPohyb parent = pohyb.Parent as IFinancniPohyb; 
            if (parent == null)
                return -1;

            return parent.kod;
        }

        /////////////////// PRIVATE ////////////////////////////
        #region PRIVATE

        void VratRozhrani(TYP_UZLU typ, int kodZakazky, int kodInvZameru, int kodPohybu)
        {
            // The module and plan interfaces are fetched again on every call. pohyb is reset
            // first, so for codes of 0 or less, or for other types, it stays null.
            modulInvesticniZamer = SdileneObjekty.ModulASPESpravce.VratModulInvesticniZamer();
            invZamer = modulInvesticniZamer.VratIInvZamer(kodZakazky, kodInvZameru);

            pohyb = null;

            if (kodPohybu > 0)
            {
                if (typ == TYP_UZLU.TYP_UZLU_VYDAJ)
                {
                    pohyb = modulInvesticniZamer.VratIFinancniPohybVydaj(kodPohybu, kodInvZameru);
                }
                if (typ == TYP_UZLU.TYP_UZLU_PRIJEM)
                {
                    pohyb = modulInvesticniZamer.VratIFinancniPohybPrijem(kodPohybu, kodInvZameru);
                }
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FinPohyb));
            this.groupBoxCena = new System.Windows.Forms.GroupBox();
            this.labelOhodnoceni = new System.Windows.Forms.Label();
            this.c1TextBoxOhodnoceni = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.groupBoxPohyb = new System.Windows.Forms.GroupBox();
            this.textBoxPopis = new System.Windows.Forms.TextBox();
            this.textBoxZnacka = new System.Windows.Forms.TextBox();
            this.labelPohyb = new System.Windows.Forms.Label();
            this.labelDokonceni = new System.Windows.Forms.Label();
            this.labelZahajeni = new System.Windows.Forms.Label();
            this.dateTimePickerZahajeni = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerDokonceni = new System.Windows.Forms.DateTimePicker();
            this.labelCena = new System.Windows.Forms.Label();
            this.labelTyp = new System.Windows.Forms.Label();
            this.groupBoxFunkce = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.c1TextBoxCena = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.comboBoxTyp = new System.Windows.Forms.ComboBox();
            this.comboBoxTypIntervalu = new System.Windows.Forms.ComboBox();
            this.labelTypIntervalu = new System.Windows.Forms.Label();
            this.groupBoxCena1 = new System.Windows.Forms.GroupBox();
            this.labelCena1 = new System.Windows.Forms.Label();
            this.c1TextBoxCena1 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.groupBoxCena.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxOhodnoceni)).BeginInit();
            this.groupBoxPohyb.SuspendLayout();
            this.groupBoxFunkce.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxCena)).BeginInit();
            this.groupBoxCena1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxCena1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxCena
            // 
            this.groupBoxCena.Controls.Add(this.labelOhodnoceni);
            this.groupBoxCena.Controls.Add(this.c1TextBoxOhodnoceni);
            resources.ApplyResources(this.groupBoxCena, "groupBoxCena");
            this.groupBoxCena.Name = "groupBoxCena";
            this.groupBoxCena.TabStop = false;
            // 
            // labelOhodnoceni
            // 
            resources.ApplyResources(this.labelOhodnoceni, "labelOhodnoceni");
            this.labelOhodnoceni.Name = "labelOhodnoceni";
            // 
            // c1TextBoxOhodnoceni
            // 
            resources.ApplyResources(this.c1TextBoxOhodnoceni, "c1TextBoxOhodnoceni");
            this.c1TextBoxOhodnoceni.DateTimeInput = false;
            this.c1TextBoxOhodnoceni.Name = "c1TextBoxOhodnoceni";
            this.c1TextBoxOhodnoceni.ReadOnly = true;
            this.c1TextBoxOhodnoceni.Tag = null;
            this.c1TextBoxOhodnoceni.CultureInfoSetup += new C1.Win.C1Input.CultureInfoSetupEventHandler(this.c1TextBoxCena_CultureInfoSetup);
            // 
            // groupBoxPohyb
            // 
            this.groupBoxPohyb.Controls.Add(this.textBoxPopis);
            this.groupBoxPohyb.Controls.Add(this.textBoxZnacka);
            this.groupBoxPohyb.Controls.Add(this.labelPohyb);
            resources.ApplyResources(this.groupBoxPohyb, "groupBoxPohyb");
            this.groupBoxPohyb.Name = "groupBoxPohyb";
            this.groupBoxPohyb.TabStop = false;
            // 
            // textBoxPopis
            // 
            resources.ApplyResources(this.textBoxPopis, "textBoxPopis");
            this.textBoxPopis.Name = "textBoxPopis";
            // 
            // textBoxZnacka
            // 
            resources.ApplyResources(this.textBoxZnacka, "textBoxZnacka");
            this.textBoxZnacka.Name = "textBoxZnacka";
            // 
            // labelPohyb
            // 
            resources.ApplyResources(this.labelPohyb, "labelPohyb");
            this.labelPohyb.Name = "labelPohyb";
            // 
            // labelDokonceni
            // 
            resources.ApplyResources(this.labelDokonceni, "labelDokonceni");
            this.labelDokonceni.Name = "labelDokonceni";
            // 
            // labelZahajeni
            // 
            resources.ApplyResources(this.labelZahajeni, "labelZahajeni");
            this.labelZahajeni.Name = "labelZahajeni";
            // 
            // dateTimePickerZahajeni
            // 
            resources.ApplyResources(this.dateTimePickerZahajeni, "dateTimePickerZahajeni");
            this.dateTimePickerZahajeni.Name = "dateTimePickerZahajeni";
            this.dateTimePickerZahajeni.ValueChanged += new System.EventHandler(this.dateTimePickerZahajeniDokonceni_ValueChanged);
            // 
            // dateTimePickerDokonceni
            // 
            resources.ApplyResources(this.dateTimePickerDokonceni, "dateTimePickerDokonceni");
            this.dateTimePickerDokonceni.Name = "dateTimePickerDokonceni";
            this.dateTimePickerDokonceni.ValueChanged += new System.EventHandler(this.dateTimePickerZahajeniDokonceni_ValueChanged);
            // 
            // labelCena
            // 
            resources.ApplyResources(this.labelCena, "labelCena");
            this.labelCena.Name = "labelCena";
            // 
            // labelTyp
            // 
            resources.ApplyResources(this.labelTyp, "labelTyp");
            this.labelTyp.Name = "labelTyp";
            // 
            // groupBoxFunkce
            // 
            this.groupBoxFunkce.Controls.Add(this.pictureBox1);
            this.groupBoxFunkce.Controls.Add(this.c1TextBoxCena);
            this.groupBoxFunkce.Controls.Add(this.comboBoxTyp);
            this.groupBoxFunkce.Controls.Add(this.comboBoxTypIntervalu);
            this.groupBoxFunkce.Controls.Add(this.labelTypIntervalu);
            this.groupBoxFunkce.Controls.Add(this.labelTyp);
            this.groupBoxFunkce.Controls.Add(this.labelZahajeni);
            this.groupBoxFunkce.Controls.Add(this.dateTimePickerZahajeni);
            this.groupBoxFunkce.Controls.Add(this.dateTimePickerDokonceni);
            this.groupBoxFunkce.Controls.Add(this.labelDokonceni);
            this.groupBoxFunkce.Controls.Add(this.labelCena);
            resources.ApplyResources(this.groupBoxFunkce, "groupBoxFunkce");
            this.groupBoxFunkce.Name = "groupBoxFunkce";
            this.groupBoxFunkce.TabStop = false;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // c1TextBoxCena
            // 
            resources.ApplyResources(this.c1TextBoxCena, "c1TextBoxCena");
            this.c1TextBoxCena.DateTimeInput = false;
            this.c1TextBoxCena.Name = "c1TextBoxCena";
            this.c1TextBoxCena.Tag = null;
            this.c1TextBoxCena.CultureInfoSetup += new C1.Win.C1Input.CultureInfoSetupEventHandler(this.c1TextBoxCena_CultureInfoSetup);
            // 
            // comboBoxTyp
            // 
            this.comboBoxTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxTyp, "comboBoxTyp");
            this.comboBoxTyp.Items.AddRange(new object[] {
            resources.GetString("comboBoxTyp.Items"),        //0
            resources.GetString("comboBoxTyp.Items1"),       //1
            resources.GetString("comboBoxTyp.Items2"),      //2
            resources.GetString("comboBoxTyp.Items3"),     //3
            resources.GetString("comboBoxTyp.Items4")}); //4
            this.comboBoxTyp.Name = "comboBoxTyp";
            this.comboBoxTyp.SelectedIndexChanged += new System.EventHandler(this.comboBoxTyp_SelectedIndexChanged);
            // 
            // comboBoxTypIntervalu
            // 
            resources.ApplyResources(this.comboBoxTypIntervalu, "comboBoxTypIntervalu");
            this.comboBoxTypIntervalu.Items.AddRange(new object[] {
            resources.GetString("comboBoxTypIntervalu.Items"),       //0
            resources.GetString("comboBoxTypIntervalu.Items1"),      //1
            resources.GetString("comboBoxTypIntervalu.Items2"),      //2
            resources.GetString("comboBoxTypIntervalu.Items3"),      //3
            resources.GetString("comboBoxTypIntervalu.Items4")});    //4
            this.comboBoxTypIntervalu.Name = "comboBoxTypIntervalu";
            // 
            // labelTypIntervalu
            // 
            resources.ApplyResources(this.labelTypIntervalu, "labelTypIntervalu");
            this.labelTypIntervalu.Name = "labelTypIntervalu";
            // 
            // groupBoxCena1
            // 
            this.groupBoxCena1.Controls.Add(this.labelCena1);
            this.groupBoxCena1.Controls.Add(this.c1TextBoxCena1);
            resources.ApplyResources(this.groupBoxCena1, "groupBoxCena1");
            this.groupBoxCena1.Name = "groupBoxCena1";
            this.groupBoxCena1.TabStop = false;
            // 
            // labelCena1
            // 
            resources.ApplyResources(this.labelCena1, "labelCena1");
            this.labelCena1.Name = "labelCena1";
            // 
            // c1TextBoxCena1
            // 
            resources.ApplyResources(this.c1TextBoxCena1, "c1TextBoxCena1");
            this.c1TextBoxCena1.DateTimeInput = false;
            this.c1TextBoxCena1.Name = "c1TextBoxCena1";
            this.c1TextBoxCena1.ReadOnly = true;
            this.c1TextBoxCena1.Tag = null;
            // 
            // FinPohyb
            // 
            this.Controls.Add(this.groupBoxPohyb);
            this.Controls.Add(this.groupBoxCena);
            this.Controls.Add(this.groupBoxFunkce);
            this.Controls.Add(this.groupBoxCena1);
            this.Name = "FinPohyb";
            resources.ApplyResources(this, "$this");
            this.Resize += new System.EventHandler(this.FinPohyb_Resize);
            this.groupBoxCena.ResumeLayout(false);
            this.groupBoxCena.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxOhodnoceni)).EndInit();
            this.groupBoxPohyb.ResumeLayout(false);
            this.groupBoxPohyb.PerformLayout();
            this.groupBoxFunkce.ResumeLayout(false);
            this.groupBoxFunkce.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxCena)).EndInit();
            this.groupBoxCena1.ResumeLayout(false);
            this.groupBoxCena1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxCena1)).EndInit();
            this.ResumeLayout(false);

        }

        #region Databinding

        /// <summary>
        /// Existing bindings are cleared first, because adding a second binding for the same
        /// property raises an exception in WinForms.
        /// </summary>
        protected void BindControl(Control c, string propertyName, DataSet ds, string navigationPath)
        {
            c.DataBindings.Clear();
            c.DataBindings.Add(propertyName, ds, navigationPath);
        }

        // Navazani prvku komponenty na prvky datasetu
        public void NastavDataBindings(bool ukazFunkce)
        {
            if (BindingContext[data, jmenoTabulky] != null)
                myCM = (CurrencyManager)BindingContext[data, jmenoTabulky];

            BindControl(textBoxZnacka, "Text", data, jmenoTabulky + ".znacka");
            BindControl(textBoxPopis, "Text", data, jmenoTabulky + ".nazev");

            // Dates, price, type and interval are bound only when the function box is shown;
            // groups bind just mark and name.
            if (ukazFunkce)
            {
                BindControl(dateTimePickerZahajeni, "Value", data, jmenoTabulky + ".zahajeni");
                BindControl(dateTimePickerDokonceni, "Value", data, jmenoTabulky + ".dokonceni");
                BindControl(c1TextBoxCena, "Value", data, jmenoTabulky + ".cena");

                string columnName = (typ == TYP_UZLU.TYP_UZLU_PRIJEM) ? ".typ_prijem" : ".typ_vydaj";
                BindControl(comboBoxTyp, "SelectedIndex", data, jmenoTabulky + columnName);
                BindControl(comboBoxTypIntervalu, "SelectedIndex", data, jmenoTabulky + ".typ_interval");
            }
        }

        #endregion

        #region Ovladaci prvke a udalosti

        /// <summary>
        /// The error icon shows only for continuous or periodic types whose start date is later
        /// than the end date; a single movement uses one date, so it never shows the icon.
        /// </summary>
        void UpdateErrorPictureBox()
        {
            pictureBox1.Visible = comboBoxTyp.SelectedIndex != 0 &&
                                  dateTimePickerZahajeni.Value > dateTimePickerDokonceni.Value;
        }

        private void comboBoxTyp_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 0 and any unknown index share the single-movement layout: one date labelled
            // "to", and the end date and interval are disabled. Index 1 enables the range, and
            // index 2 also enables the interval.
            switch (comboBoxTyp.SelectedIndex)
            {
                // Jednorazova
                case 0:
                default:
                    labelZahajeni.Text = StringResource.GetString("strTo");
                    dateTimePickerDokonceni.Enabled = false;
                    labelDokonceni.Text = "";
                    labelTypIntervalu.Enabled = false;
                    comboBoxTypIntervalu.Enabled = false;
                    break;

                // Kontinualni
                case 1:
                    labelZahajeni.Text = StringResource.GetString("strFrom");
                    labelDokonceni.Text = StringResource.GetString("strTo2");
                    dateTimePickerDokonceni.Enabled = true;
                    labelTypIntervalu.Enabled = false;
                    comboBoxTypIntervalu.Enabled = false;
                    break;

                // Periodicka
                case 2:
                    labelZahajeni.Text = StringResource.GetString("strFrom");
                    labelDokonceni.Text = StringResource.GetString("strTo2");
                    dateTimePickerDokonceni.Enabled = true;
                    labelTypIntervalu.Enabled = true;
                    comboBoxTypIntervalu.Enabled = true;
                    break;
            }
            // The error rule depends on the type index, so it is checked again after every type
            // change.
            UpdateErrorPictureBox();
        }

        private void c1TextBoxCena_CultureInfoSetup(object sender, CultureInfoSetupEventArgs e)
        {
            // Price fields that use this handler show two decimal places.
            e.CultureInfo.NumberFormat.NumberDecimalDigits = 2;
        }

        private void FinPohyb_Resize(object sender, System.EventArgs e)
        {
            // Each group box follows the control's width less 10 pixels and keeps its own height.
            groupBoxCena.Size = new System.Drawing.Size(base.Size.Width - 10, this.groupBoxCena.Height);
            groupBoxFunkce.Size = new System.Drawing.Size(base.Size.Width - 10, this.groupBoxFunkce.Height);
            groupBoxPohyb.Size = new System.Drawing.Size(base.Size.Width - 10, this.groupBoxPohyb.Height);
            groupBoxCena1.Size = new System.Drawing.Size(base.Size.Width - 10, this.groupBoxCena1.Height);
        }

        private void dateTimePickerZahajeniDokonceni_ValueChanged(object sender, EventArgs e)
        {
            // Both date pickers share this handler, so a change to either date checks the order
            // again.
            UpdateErrorPictureBox();
        }

        #endregion

        #endregion

        private System.Windows.Forms.Label labelPohyb;
        private System.Windows.Forms.TextBox textBoxZnacka;
        private System.Windows.Forms.TextBox textBoxPopis;

        private System.Windows.Forms.Label labelCena;
        private System.Windows.Forms.Label labelDokonceni;
        private System.Windows.Forms.Label labelTyp;
        private System.Windows.Forms.ComboBox comboBoxTypIntervalu;
        private System.Windows.Forms.Label labelTypIntervalu;
        private System.Windows.Forms.DateTimePicker dateTimePickerDokonceni;
        private System.Windows.Forms.DateTimePicker dateTimePickerZahajeni;
        private System.Windows.Forms.Label labelZahajeni;
        private System.Windows.Forms.ComboBox comboBoxTyp;
        private System.Windows.Forms.GroupBox groupBoxFunkce;
        private System.Windows.Forms.GroupBox groupBoxCena;
        private C1ExTextBox c1TextBoxCena;
        private System.Windows.Forms.Label labelOhodnoceni;
        private GroupBox groupBoxCena1;
        private Label labelCena1;
        private C1ExTextBox c1TextBoxCena1;
        private PictureBox pictureBox1;
    }
}
