/*
 * Collects the one parameter of the data-check report from two radio buttons in a panel.
 * InitializeComponent checks rb_podleXC4 and wires both buttons to a single handler. On every
 * change, that handler refreshes the red label through NastavCisloSestavy. DejParametry reads the
 * buttons when it is called, so the table it returns reflects the selection at that moment. The
 * panel never blocks printing and exposes no element.
 */
namespace AspeClient.zalozkaParametry.Modul_03_Stavba
{
    using QuareNia;
    using QuareNia.SdileneCtrls;
    using AspeClient.SdileneCtrls;
    using AspeClient.SdileneCtrls.Expander;
    using QuareNia.SdileneCtrls.TextBoxs;
    using AspeClient.SdileneCtrls.TextBoxs;
    using AspeClient.Tools;
    using AspeServer.Interface;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Parameter panel for the data-check report. The choice between 3.20.1 and 3.20.2 is returned
    /// as Typ_sestavy 1 or 2.
    /// </summary>
    public class ucKontrolaXC4 : AspeBaseControl, IParametrySestavy
    {
        private AspeRadioButton rb_PodleXDC;
        private AspePanel asPanelTypSestavy;
        private IContainer components;
        private DataSet dsT;
        private Label cislo_sestavy;
        private IPrvek prvek;
        private AspeRadioButton rb_podleXC4;
        private int x_cislo_sestavy = 1;

        public ucKontrolaXC4()
        {
            this.InitializeComponent();
            // rb_podleXC4 is checked before its handler is attached, so no event sets the label
            // and it has to be set here.
            this.NastavCisloSestavy();
        }

        /// <summary>
        /// Builds a fresh table on every call, holding one Typ_sestavy row. Any state other than
        /// rb_podleXC4 being checked, including neither button checked, yields 2.
        /// </summary>
        public DataTable DejParametry()
        {
            DataTable table = new DataTable("Parametry") {
                Columns = { { "Typ_sestavy", typeof(int) } }
            };
            DataRow row = table.NewRow();
            if (this.rb_podleXC4.Checked)
            {
                row["Typ_sestavy"] = 1;
            }
            else
            {
                row["Typ_sestavy"] = 2;
            }
            table.Rows.Add(row);
            return table;
        }

        /// <summary>
        /// Each call builds a new optional tab.
        /// </summary>
        public Control GetOptionalTab()
        {
            return new AspeClient.ZalozkaVolitelne.Volitelne();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(ucKontrolaXC4));
            this.rb_podleXC4 = new AspeRadioButton();
            this.asPanelTypSestavy = new AspePanel();
            this.rb_PodleXDC = new AspeRadioButton();
            this.cislo_sestavy = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.asPanelTypSestavy.SuspendLayout();
            base.SuspendLayout();
            manager.ApplyResources(this.rb_podleXC4, "rb_podleXC4");
            this.rb_podleXC4.Checked = true;
            this.rb_podleXC4.Name = "rb_podleXC4";
            this.rb_podleXC4.TabStop = true;
            this.rb_podleXC4.Tag = "1";
            this.toolTip.SetToolTipTitle(this.rb_podleXC4, manager.GetString("rb_podleXC4.ToolTipTitle"));
            this.rb_podleXC4.UseVisualStyleBackColor = true;
            this.rb_podleXC4.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            this.asPanelTypSestavy.BackColor = Color.White;
            this.asPanelTypSestavy.Controls.Add(this.rb_PodleXDC);
            this.asPanelTypSestavy.Controls.Add(this.rb_podleXC4);
            manager.ApplyResources(this.asPanelTypSestavy, "asPanelTypSestavy");
            this.asPanelTypSestavy.HeaderHeight = 0x18;
            this.asPanelTypSestavy.HomeLocation = new Point(12, 12);
            this.asPanelTypSestavy.HotTrackStyle = HotTrackStyle.None;
            this.asPanelTypSestavy.Name = "asPanelTypSestavy";
            this.toolTip.SetToolTipTitle(this.asPanelTypSestavy, manager.GetString("asPanelTypSestavy.ToolTipTitle"));
            manager.ApplyResources(this.rb_PodleXDC, "rb_PodleXDC");
            this.rb_PodleXDC.Name = "rb_PodleXDC";
            this.rb_PodleXDC.Tag = "2";
            this.toolTip.SetToolTipTitle(this.rb_PodleXDC, manager.GetString("rb_PodleXDC.ToolTipTitle"));
            this.rb_PodleXDC.UseVisualStyleBackColor = true;
            this.rb_PodleXDC.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            manager.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = Color.FromArgb(0xc0, 0, 0);
            this.cislo_sestavy.Name = "cislo_sestavy";
            this.toolTip.SetToolTipTitle(this.cislo_sestavy, manager.GetString("cislo_sestavy.ToolTipTitle"));
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.cislo_sestavy);
            base.Controls.Add(this.asPanelTypSestavy);
            base.Name = "ucKontrolaXC4";
            this.toolTip.SetToolTipTitle(this, manager.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.asPanelTypSestavy.ResumeLayout(false);
            this.asPanelTypSestavy.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// The label follows rb_podleXC4 alone: checked gives 3.20.1 and anything else gives
        /// 3.20.2. This matches Typ_sestavy 1 and 2 from DejParametry.
        /// </summary>
        private void NastavCisloSestavy()
        {
            if (this.rb_podleXC4.Checked)
            {
                this.cislo_sestavy.Text = "3.20.1";
            }
            else
            {
                this.cislo_sestavy.Text = "3.20.2";
            }
        }

        /// <summary>
        /// Each switch raises this twice, once for the button losing the check and once for the one
        /// gaining it. Only the latter sets x_cislo_sestavy from its Tag, and a non-numeric Tag
        /// would make Convert.ToInt32 throw.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                this.x_cislo_sestavy = Convert.ToInt32((sender as RadioButton).Tag);
            }
            this.NastavCisloSestavy();
        }

        /// <summary>
        /// Returns true whatever the selection, so this panel never stops printing.
        /// </summary>
        public bool PovolTisk()
        {
            return true;
        }

        /// <summary>
        /// Always null, whatever the selection.
        /// </summary>
        public IPrvek VratPrvek
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the same constant string on every read, independent of the radio buttons.
        /// </summary>
        public string TextChyby
        {
            get
            {
                return "strNejsouParametry";
            }
        }
    }
}
