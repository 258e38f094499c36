/*
 * A modal dialog lets the user pick a year from a list the caller supplies. The constructor fills
 * the combo box from that list. OK parses the combo text into the public rok field and closes with
 * DialogResult.OK. Cancel closes with DialogResult.Cancel and leaves rok unchanged, which is 0 at
 * first.
 */
namespace AspeClient.modulSouhrnyRozpocet
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Windows.Forms;

    using AspeClient.Tools;

    public class Vyber_akt_obdobi : AspeBaseForm
    {
        private Container components;
        private Label label1;
        private ComboBox cbRok;
        private Button btnCansel;
        private Button btnOK;
        private ArrayList dtRok;
        /// <summary>
        /// Written only after a successful parse in btnOK_Click.
        /// </summary>
        public int rok;

        public Vyber_akt_obdobi(ArrayList _dtRok)
        {
            this.InitializeComponent();
            // Inside the forms designer no data is passed, so filling the list is skipped.
            if (this.GetService(typeof(IDesignerHost)) != null)
                return;
            this.dtRok = _dtRok;
            // The combo box shows each entry's ToString text, and OK parses that text, so an entry
            // 2023 yields rok = 2023.
            for (int index = 0; index < this.dtRok.Count; ++index)
                this.cbRok.Items.Add(this.dtRok[index]);
            // Preselects the first year. The list must hold at least one entry, or setting this
            // index throws.
            this.cbRok.SelectedIndex = 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts, sizes and positions are applied from the form's resources, keyed by control name.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Vyber_akt_obdobi));
            this.label1 = new Label();
            this.cbRok = new ComboBox();
            this.btnCansel = new Button();
            this.btnOK = new Button();
            ((ISupportInitialize)this.errorProvider).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip.SetToolTipTitle((Control)this.label1, resources.GetString("label1.ToolTipTitle"));
            resources.ApplyResources(this.cbRok, "cbRok");
            this.cbRok.Name = "cbRok";
            this.toolTip.SetToolTipTitle((Control)this.cbRok, resources.GetString("cbRok.ToolTipTitle"));
            resources.ApplyResources(this.btnCansel, "btnCansel");
            this.btnCansel.Name = "btnCansel";
            this.toolTip.SetToolTipTitle((Control)this.btnCansel, resources.GetString("btnCansel.ToolTipTitle"));
            this.btnCansel.Click += new EventHandler(this.btnCansel_Click);
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.toolTip.SetToolTipTitle((Control)this.btnOK, resources.GetString("btnOK.ToolTipTitle"));
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            resources.ApplyResources((object)this, "$this");
            this.Controls.Add((Control)this.btnOK);
            this.Controls.Add((Control)this.btnCansel);
            this.Controls.Add((Control)this.cbRok);
            this.Controls.Add((Control)this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "Vyber_akt_obdobi";
            this.helpProvider.SetShowHelp((Control)this, (bool)resources.GetObject("$this.ShowHelp"));
            this.toolTip.SetToolTipTitle((Control)this, resources.GetString("$this.ToolTipTitle"));
            ((ISupportInitialize)this.errorProvider).EndInit();
            this.ResumeLayout(false);
        }

        private void btnCansel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The combo text must parse as an integer, otherwise the dialog stays open.
            int parsed;
            if (!int.TryParse(this.cbRok.Text, out parsed))
                return;
            // Setting the result before Close makes ShowDialog return OK to the caller.
            this.DialogResult = DialogResult.OK;
            this.rok = parsed;
            this.Close();
        }
    }
}
