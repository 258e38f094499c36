/*
 * A dialog that lets the user pick two different partners from one table and hands back their
 * "kod" values. The constructor gives each combo box its own copy of the table and preselects the
 * first and second rows. The two SelectedIndexChanged handlers refuse a choice equal to the other
 * box by restoring the last accepted index. The OK button then reads both codes from the original
 * table by combo index, and the Cancel button only sets the dialog result.
 */
namespace AspeClient.modulSouhrnyRozpocet
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Data;
    using System.Windows.Forms;

    using AspeClient.Tools;

    using Excel = Microsoft.Office.Interop.Excel;

    /// <summary>
    /// Summary description for Vyber_Partneru.
    /// </summary>
    public class Vyber_Partneru : AspeBaseForm
    {
        private Button button1;
        private Button button2;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components = null;

        private GroupBox groupBox1;
        private Label label2;
        private Label label3;
        private ComboBox cbPartner_2;
        private ComboBox cbPartner_1;

        /// <summary>
        /// Filled only by button1_Click, with partner 1's kod at index 0 and partner 2's kod at
        /// index 1; after Cancel it stays unassigned.
        /// </summary>
        public int[] Vybrane_Partneri;

        private DataTable dtPartner;
        private DataTable dtPartneri1;
        private DataTable dtPartneri2;

        /// <summary>
        /// Last accepted index of each combo box, used to undo a selection that matches the other
        /// box.
        /// </summary>
        private int select1;
        private int select2;

        /// <summary>
        /// While true, the selection handlers return at once, so setting the initial indexes in the
        /// constructor cannot trigger the duplicate check.
        /// </summary>
        private bool Init = true;

        public Vyber_Partneru(DataTable _dtPartner)
        {
            this.dtPartner = _dtPartner;
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();

            if (this.GetService(typeof(IDesignerHost)) == null)
            {
                // Each box gets its own copy because two combo boxes bound to the same table share
                // one currency position, so choosing in one would move the other.
                dtPartneri1 = dtPartner.Copy();
                dtPartneri2 = dtPartner.Copy();

                cbPartner_1.DataSource = dtPartneri1;
                cbPartner_1.DisplayMember = "nazev";
                cbPartner_2.DataSource = dtPartneri2;
                cbPartner_2.DisplayMember = "nazev";
                cbPartner_1.ValueMember = "kod";
                cbPartner_2.ValueMember = "kod";
                cbPartner_1.DataBindings.Add("Text", dtPartneri1, "nazev");
                cbPartner_2.DataBindings.Add("Text", dtPartneri2, "nazev");

                // Fixed indexes 0 and 1 need at least two partner rows; with fewer, setting
                // SelectedIndex throws ArgumentOutOfRangeException.
                cbPartner_1.SelectedIndex = 0;
                select1 = cbPartner_1.SelectedIndex;
                cbPartner_2.SelectedIndex = 1;
                select2 = cbPartner_2.SelectedIndex;
            }
            // Init is always true here, so this sets it to false and turns the duplicate check on
            // from now on, in designer mode as well.
            Init = Init ? false : true;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Vyber_Partneru));
            this.button1 = new Button();
            this.button2 = new Button();
            this.groupBox1 = new GroupBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.cbPartner_2 = new ComboBox();
            this.cbPartner_1 = new ComboBox();
            ((ISupportInitialize)this.errorProvider).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cbPartner_2);
            this.groupBox1.Controls.Add(this.cbPartner_1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // cbPartner_2
            // 
            resources.ApplyResources(this.cbPartner_2, "cbPartner_2");
            this.cbPartner_2.Name = "cbPartner_2";
            this.toolTip.SetToolTipTitle(this.cbPartner_2, resources.GetString("cbPartner_2.ToolTipTitle"));
            this.cbPartner_2.SelectedIndexChanged += new EventHandler(this.cbPartner_2_SelectedIndexChanged);
            // 
            // cbPartner_1
            // 
            resources.ApplyResources(this.cbPartner_1, "cbPartner_1");
            this.cbPartner_1.Name = "cbPartner_1";
            this.toolTip.SetToolTipTitle(this.cbPartner_1, resources.GetString("cbPartner_1.ToolTipTitle"));
            this.cbPartner_1.SelectedIndexChanged += new EventHandler(this.cbPartner_1_SelectedIndexChanged);
            // 
            // Vyber_Partneru
            // 
            resources.ApplyResources((object)this, "$this");
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Name = "Vyber_Partneru";
            this.helpProvider.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((ISupportInitialize)this.errorProvider).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private void cbPartner_1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Init)
                return;
            // Example: box 2 is on index 1 and the user picks index 1 in box 1, so the message
            // appears and box 1 returns to select1. That reset raises this handler again, but the
            // indexes then differ and select1 is only reassigned its old value.
            if (cbPartner_1.SelectedIndex == cbPartner_2.SelectedIndex)
            {
                MessageBox.Show(StringResource.GetString("strInv_Ruzne"));
                cbPartner_1.SelectedIndex = select1;
            }
            else
                select1 = cbPartner_1.SelectedIndex;
        }

        private void cbPartner_2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Init)
                return;
            // Mirror of the box 1 check: an equal index is undone to select2, anything else
            // becomes the new select2.
            if (cbPartner_1.SelectedIndex == cbPartner_2.SelectedIndex)
            {
                MessageBox.Show(StringResource.GetString("strInv_Ruzne"));
                cbPartner_2.SelectedIndex = select2;
            }
            else
                select2 = cbPartner_2.SelectedIndex;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Vybrane_Partneri is left untouched, so a caller must check DialogResult before
            // reading it.
            this.DialogResult = DialogResult.Cancel;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Vybrane_Partneri = new int[2];
            // The combo indexes address the copies, so this lookup in dtPartner relies on the
            // copies keeping the original row order.
            this.Vybrane_Partneri[0] = (int)dtPartner.Rows[cbPartner_1.SelectedIndex]["kod"];
            this.Vybrane_Partneri[1] = (int)dtPartner.Rows[cbPartner_2.SelectedIndex]["kod"];
            this.DialogResult = DialogResult.OK;
        }
    }
}
